/*
 * Fires a one-off burst of particles from the attached ParticleSystem, using the configured speed
 * and lifetime.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class EmitBurst : MonoBehaviour {
	public int NumberOfParticles = 100;
	public float ParticleSpeed = 2;
	public float ParticleLife = 1;
	public bool turnOffAfterBurst = true;
	public void Emit(){
		Debug.Log("here");
		var ps = GetComponent<ParticleSystem>();

		ps.startSpeed = ParticleSpeed;
		if(turnOffAfterBurst){
			// Stop ends ongoing emission, but the manual burst below still spawns.
			ps.Stop();
		}
		ps.startLifetime = ParticleLife;
		ps.Emit(NumberOfParticles);
	}
}
