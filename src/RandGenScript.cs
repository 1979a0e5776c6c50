using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Places weighted random obstacles and power-ups ahead of the player, closer together as the
/// player's x grows, and spaces out power-ups by a wait time.
/// </summary>
public class RandGenScript : MonoBehaviour {
	
	[System.Serializable]
	public struct spawnObjs
	{
		public GameObject prefab;
		public float yLoc;
		public float zLoc;
		public float minDistToNextSpawn; 
		public float spawnOffsetX;
		public int spawnChance;
		public bool isPowerUp;
	}
	
	//Set all of the objects to spawn
	public List<spawnObjs> spawns;
	
	//For the player
	private Transform player;
	
	//Spawn every 20-60 distance [VALS EDITABLE]
	public float rangeMin = 20;
	public float rangeMax = 60;
	float rangeMinTemp;
	float rangeMaxTemp;
	bool calcNewSpawn = true;
	float lastSpawnPosX = 0;
	float newSpawnDist;
	float rangeDiff;
	private int totalChance;
	private bool canSpawnPowerUps;
	public float waitTimePowerUpSpawn;
	private float waitTimeRemaining;
	
	// Use this for initialization
	void Start () {
		// The first spawn is measured from x = 10.
		lastSpawnPosX = 10;
		player = transform;
		rangeMinTemp = rangeMin;
		rangeMaxTemp = rangeMax;
		rangeDiff = rangeMax - rangeMin;

		// Sum of all weights; CalculateSpawn draws from 1 to this total.
		for (int i = 0; i < spawns.Count; i++){
			totalChance += spawns[i].spawnChance;
		}

		waitTimeRemaining = waitTimePowerUpSpawn;
	}
	
	// Update is called once per frame
	void Update () {
        //Start decrementing for future power up spawns
        if (!canSpawnPowerUps && waitTimeRemaining > 0) {
			waitTimeRemaining -= Time.deltaTime;
		} else if (!canSpawnPowerUps){
			canSpawnPowerUps = true;
		}

        //Override and set the spawn to shortest distance if over a certain condition (I.E. past 50)
        //125 = 4 - 7
		if (player.position.x < 50) {
			// Tiers by player x: below 50 gaps of 5 to 8, below 125 of 4 to 7, below 250 of 2 to
			// 6, then 1.7 to 4.
			rangeMin = 5;
			rangeMax = 8;
		} else if (player.position.x < 125) {
			rangeMin = 4;
			rangeMax = 7;

        //Up to 250 = 2 - 6
		} else if (player.position.x < 250) {
			rangeMin = 2;
			rangeMax = 6;
        } else {
            rangeMin = 1.7f;
            rangeMax = 4;
        }
		rangeDiff = rangeMax - rangeMin;


		if (calcNewSpawn) {
			//New spawn to be random - randdist + offset
			newSpawnDist = rangeMinTemp + Random.value * (rangeMaxTemp - rangeMinTemp);
			calcNewSpawn = false;
		
			int cID = CalculateSpawn();

			if (cID < spawns.Count && cID >= 0) {
			
				newSpawnDist += spawns [cID].spawnOffsetX;
				Instantiate (spawns [cID].prefab, new Vector3 (lastSpawnPosX + newSpawnDist, spawns [cID].yLoc, spawns [cID].zLoc), spawns [cID].prefab.transform.rotation);
				
				// Spawns chain from the last spawn point, not the player's position.
				lastSpawnPosX += newSpawnDist;

				// Example: tier 2 to 6 with minDistToNextSpawn 3 gives a next gap of 5 to 9 before
				// the offset.
				rangeMinTemp = rangeMin +  spawns [cID].minDistToNextSpawn;
				rangeMaxTemp = rangeMinTemp + rangeDiff;

				if (spawns[cID].isPowerUp){
					canSpawnPowerUps = false;
					waitTimeRemaining = waitTimePowerUpSpawn;
				} 
			} else {
				print ("WARNING: MAJOR ERROR IN GENNUM CALCULATION. THE DEV MUST FIX THIS OR BE TERMINATED");
			}
		} else if (player.position.x >= (lastSpawnPosX + newSpawnDist - 20)) {
            calcNewSpawn = true;
        }
	}

    /// <summary>
    /// Weighted pick: walk the list adding weights until the sum reaches the draw. With weights 2,
    /// 1, 3 a draw of 3 picks index 1. Zero weights are never picked.
    /// </summary>
    int CalculateSpawn(){
        int rng = Random.Range(1, totalChance + 1);
        int rngCount = 0;
        int loopCount = 0;
        while (rngCount < rng){
            rngCount += spawns[loopCount].spawnChance;
            loopCount++;
        }

        loopCount--;

        //Make sure that the powerup is legal to spawn...if it is not, recalculate the spawn
        if (spawns[loopCount].isPowerUp && !canSpawnPowerUps){
            // Redraws until a non-power-up comes up; if every weight belongs to a power-up while
            // they are blocked, this never returns.
            loopCount = CalculateSpawn();
        }

        return loopCount;
    }
}
