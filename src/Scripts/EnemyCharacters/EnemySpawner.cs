using UnityEngine;

public class EnemySpawner : MonoBehaviour 
{
	#region UNITY CALLS
	
	
	void Start () 
	{
		// The first spawn waits for the start delay, and later ones wait for
		// delayBetweenEachSpawnInSeconds. E.g. start 2 and delay 5 spawn at about 2s, 7s and 12s.
		timeSinceLastEnemySpawned = timeToStartSpawningInSeconds;

		if(!activeAtStart)
		{
			// An inactive spawner waits until another spawner's spawnerToActivate sets isActive.
			isActive = false;
		}
	}
	

	void Update () 
	{

		if(!isActive)
		{
			return;
		}

		timeSinceLastEnemySpawned -= Time.deltaTime;

		// At most one spawn per frame, however far the timer has gone below zero.
		if(timeSinceLastEnemySpawned <= 0 && numberOfEnemiesSpawnedSoFar < numberOfEnemiesToSpawnInTotal)
		{
			spawnEnemy();
		}

		
		//while we dont think it should destroy the gameobject
		//(default configuration) its useful for deactivating level objects after
		//the room is done.
		if(numberOfEnemiesSpawnedSoFar >= numberOfEnemiesToSpawnInTotal)
		{


			// This runs every frame once the total is reached, so the target is re-activated each
			// frame while this spawner lives.
			if(spawnerToActivate != null)
			{
				EnemySpawner spawner = spawnerToActivate.GetComponent<EnemySpawner>();


				// A target that is not a spawner is switched on as a GameObject. A spawner target
				// only has isActive set, which starts its own countdown.
				if(spawner == null)
				{
					spawnerToActivate.SetActive(true);
				}
				else
				{
					spawner.isActive = true;
				}

			}

			if(destroySpawnerAfterAllEnemiesHaveSpawned)
			{
				Destroy(this.gameObject);
			}
		}
	}

	#endregion
	#region MISC FUNCTIONS



	private void spawnEnemy()
	{
		Transform spawnTransform; 

		

		//if we doint set a specific spawn location to spawn every enemy at,
		//spawn it at the spawners own location (which should probably be off screen)
		if(enemySpawnLocation == null)
		{
			spawnTransform = this.gameObject.transform;
		}
		else
		{
			spawnTransform = enemySpawnLocation;
		}

		Instantiate(this.enemyToSpawn, spawnTransform.position, spawnTransform.rotation);

		timeSinceLastEnemySpawned = delayBetweenEachSpawnInSeconds;
		// Adds the batch size. With it at 1 this matches the instances made, so a total of 3 means
		// three spawns.
		numberOfEnemiesSpawnedSoFar += this.numberOfEnemiesToSpawnAtOnce;

	}


	#endregion
	#region VARIABLES
	//------------------------

	//represents what to spawn. if 'destroySpawnerAfterAllEnemiesHaveSpawned' is true, and
	//if numberToSpawnAtOnce is '1', it would mean
	//that once one enemy is spawned, it should 'delete' its 'spawn animation/body'.
	public GameObject enemyToSpawn;

	//if left null, uses this object as the base position for spawning.
	//recommend however that the 'location' this is, is OFF SCREEN.
	public Transform enemySpawnLocation;

	//meant to be set by this script itself, so it remembers if it has exceeded 
	//the number of 'maxenemiestospawnintotal
	private int numberOfEnemiesSpawnedSoFar = 0;
	
	//Controls how long till the spawner should start spawning something
	public float timeToStartSpawningInSeconds;
	private float timeSinceLastEnemySpawned;
	public int numberOfEnemiesToSpawnInTotal = 1;
	/// <summary>
	/// Private and never changed here, so it is always 1.
	/// </summary>
	private int numberOfEnemiesToSpawnAtOnce = 1;
	
	//more important than the the number of enemies to spawn is the rate at which they spawn.
	public float delayBetweenEachSpawnInSeconds = 5;
	
	//NOTE: only the last enemy spawned will remember to do this.
	//set this to false to make the spawners a repeating object that at no point delete themself
	//NOTE: another use for this, would be to make this set TRUE, and attach it to a level object, meaning
	//once something enters this, that level object appears.
	public bool destroySpawnerAfterAllEnemiesHaveSpawned = true;

	//if 'destroySpawnerAfterAllEnemiesHaveSpawned' == false, that means something else is probably handling
	//the deletion.
	//in this case, we expext either a new spawner to appear if this is NOT null, or we'll
	//try to take in a gameobject with just a 'HideInInspector' public bool and set that true
	//NOTE: if in new level, SPAWN IN script will not start active, so that it doesnt begin spawning ONLY
	//	if the level is explored first, as the value is not set to persist.
	public GameObject spawnerToActivate;


	public bool activeAtStart = true;

	//HideInInspector 'spawner active' check
	[HideInInspector]
	public bool isActive = true;

	//----------
	#endregion
}
