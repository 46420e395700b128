using UnityEngine;

public class DestroyWhenUnchilded : MonoBehaviour {

    //if true, this gameObject will set its 'emissionRate' to 0 (assumedly to stop bursting particles)
    public bool isParticle;

    float TimeSinceUnchilded = 0.0f;
    public float DestroyDelay = 2.0f;
    bool HasParents = true;

	// Update is called once per frame
	void Update () 
    {
        //if parent is null, this object has been 'freed' from some parent heirarchy.
		if(gameObject.transform.parent == null)
        {
                        
            //if we 'just' became free

            if(HasParents) //this will only run once when we switch
                            //from having parents to not having parents.
            {
                //this is one way to make the fading happen.
                //Would be improved if there was a more concrete 'when a particle stops'.
                //	-If no particle, then you could change alpha here.
                //    -If particle and this were true, you could make it fade that way.
                
                EmitBurst emitBurstComp = GetComponent<EmitBurst>();

                if(emitBurstComp != null)
                {
                    emitBurstComp.Emit();
                }
                
                
            }


            HasParents = false;
         
            if(isParticle)
            {
                ParticleSystem particle = GetComponent<ParticleSystem>();
                
                particle.emissionRate = 0;
            }
        }
        
		if(!HasParents)
		{
			TimeSinceUnchilded += Time.deltaTime;
			if(TimeSinceUnchilded >= DestroyDelay)
			{
				Destroy(this.gameObject);
			}
		}
	}
}
