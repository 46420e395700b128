using UnityEngine;
using UnityEngine.SceneManagement;

public class NewLevelFade : MonoBehaviour {

	public string nextLevelName;

	private float alpha = 0f;
	[HideInInspector]
	public bool isFading = false;

	public bool hasFade = true;

	public bool startActive = true;

    private float currentTime = 0;
	private float fadeRate;
    public float fadeTime = 1.0f;
    public float timeUntilFade = 3.0f;
	private float fadeDir = 1f;

    public Texture2D fadeSprite;
    
	//some scenes will want to wait for enemies to be dead before the level end,
	//such as clearing crash sites of orbs
	public bool waitForEnemies = true;
    
    
	private bool areEnemies = true;
	

    //if this is not null, this script will disable the objects
    //create-on-destory component the moment we stard to fade.
    public GameObject DefeatToDisable;

    //if this is not null, upon this created getting 'destroyed'
    //-via enemies being gone, while not fading,
    //this sound will play.
    
    //NOTE: this just seemed easier than
    //adding an entire script just for that one sound.
    public AudioClip soundOnFading;
    

    // Use this for initialization
    void Start () 
	{
        fadeRate = 1f / fadeTime;
        DontDestroyOnLoad(transform.gameObject);

        if(!startActive)
        {
            this.gameObject.SetActive(startActive);
        }
        
        if(!waitForEnemies)
        {
            areEnemies = false;
        }
    }
	
	// Update is called once per frame
	void Update () 
	{
		if(waitForEnemies && GameObject.FindGameObjectsWithTag("Enemy").Length == 0)
		{
			areEnemies = false;
		}

		//should correct the edgecase where a create on destroy has been skipped.
		if(!isFading && !areEnemies)
		{
			//undlike above, we dont want this depedent 'just' on enemies due to potential
			//calculation errors + our ability to somewhat consistently assume something will remain at this specific place
            //once we go through here.
			if(DefeatToDisable != null)
			{
				
				DefeatToDisable.GetComponent<CreateOnDestroy>().DisableCreate();
			}

			currentTime += Time.deltaTime;

			if (currentTime > timeUntilFade)
			{
				isFading = true;

                Utilities.PlayWorldSound(soundOnFading, false);
            }
		}
	}

	void OnGUI()
	{
			//going above/below the alpha value, makes the transition 'appear' faster
			//than normal, due to the fact that it spends more 'frames' at in non-transparent/transperent areas.
			if (isFading && !areEnemies)
			{
				alpha += fadeDir * fadeRate * Time.deltaTime;
				alpha = Mathf.Clamp01(alpha);
				GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
				GUI.depth = -9;//preset value
				//-9 bevause -9 > 10 (towards robot/skeelton) > player having
                //GUI be drawn below/before them.

				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeSprite);

				if(alpha >= 1 && fadeDir == 1)
				{
                    SceneManager.LoadScene(nextLevelName);
                    fadeDir *= -1;
				}
				if(alpha <= 0 && fadeDir == -1)
				{
                    Destroy(gameObject);
                }
			}
	}
}
