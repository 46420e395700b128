/*
 * Plays HurtSound once when each of the Ghost, Bat or Player references becomes null, and plays
 * ShootSound while Fireball is set. All three AudioSource fields get the same component in Start,
 * so stopping one source stops every clip.
 */
using UnityEngine;

public class SoundManagerTestScript : MonoBehaviour
{
    public AudioClip HurtSound;
    public AudioClip ShootSound;
    public AudioClip FlightSound;
    public AudioSource GotHurt;
    public AudioSource Shoot;
    public AudioSource Flight;
    public GameObject Player;
    public GameObject Ghost;
    public GameObject Bat;
    public GameObject Barrier;
    public GameObject Fireball;

    private bool hasGhostPlayed;
    private bool hasPlayerPlayed;
    private bool hasBatPlayed;
    private bool hasFireballPlayed;

	// Use this for initialization
	void Start ()
    {
        GotHurt = GetComponent<AudioSource>();
        Shoot = GetComponent<AudioSource>();
        Flight = GetComponent<AudioSource>();
        Fireball = null;
    }
	
	// Update is called once per frame
	void Update ()
    {
        
        // Unity's == null is also true once the referenced object is destroyed, so the sound plays
        // in the frame after that object dies. The flag limits it to one play.
        if((Ghost == null) && (!hasGhostPlayed))
        {
            GotHurt.PlayOneShot(HurtSound, 1F);
            Debug.Log("Ghost Playing");
            hasGhostPlayed = true;
        }

        if((Bat == null) && (!hasBatPlayed))
        {
            GotHurt.PlayOneShot(HurtSound, 1F);
            Debug.Log("Bat Playing");
            hasBatPlayed = true;
        }
        
        if((Player == null) && (!hasPlayerPlayed))
        {
            GotHurt.PlayOneShot(HurtSound, 1F);
            Debug.Log("Player Playing");
            hasPlayerPlayed = true;
        }
        
        // While Fireball is set, a new one-shot of ShootSound starts every frame.
        // hasFireballPlayed lets the else branch know there is sound to stop.
        if(Fireball != null)
        {
            hasFireballPlayed = false;
            Shoot.PlayOneShot(ShootSound, 1F);
            Debug.Log("Fireball Playing");
            hasFireballPlayed = true;
        }
        else if (hasFireballPlayed) //Stop once the fireball is gone, not over each hurt sound
        {
            hasFireballPlayed = false;
            // Shoot and GotHurt are the same AudioSource, so this also cuts off any hurt sound
            // still playing.
            Shoot.Stop();
            GotHurt.Stop();
        }
    }
}
