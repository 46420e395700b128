/*
 * Sets this object's Slider maximum to the total number of enemies that all EnemySpawner-tagged
 * spawners will create. The bar then moves up by one on each EnemyDied call. Spawners of 5 and 3
 * give a maximum of 8, and two kills show 2.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ProgressBar : MonoBehaviour {
	
	private int totalNumberOfEnemies;
	private int numberOfEnemiesKilled;
	private Slider progressSlider;
	
	void Start () {
		GameObject[] enemySpawners = GameObject.FindGameObjectsWithTag ("EnemySpawner");
		List<EnemySpawner> allEnemySpawners = new List<EnemySpawner>();
		foreach (GameObject go in enemySpawners) {
			EnemySpawner tempSpawner = (EnemySpawner)go.GetComponent(typeof(EnemySpawner));
			// Tagged objects lacking an EnemySpawner component are skipped rather than counted.
			if(tempSpawner != null) {
				allEnemySpawners.Add (tempSpawner);
			}
		}

		foreach (EnemySpawner es in allEnemySpawners) {
			totalNumberOfEnemies += es.numberOfEnemiesToSpawnInTotal;
		
		}

		progressSlider = (Slider) gameObject.GetComponent(typeof(Slider));
		progressSlider.maxValue = totalNumberOfEnemies;
		progressSlider.value = numberOfEnemiesKilled;
	}
	
	/// <summary>
	/// Other code must call this once per kill and only after Start, because the slider is fetched
	/// there.
	/// </summary>
	public void EnemyDied () {
		numberOfEnemiesKilled++;
		progressSlider.value = numberOfEnemiesKilled;
	}
}
