using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Spawns a random scenery prefab each time the player has travelled the last chosen distance past
/// the previous spawn point.
/// </summary>
public class BackgroundRandGen : MonoBehaviour {

	[System.Serializable]
	public struct spawnObjs
	{
		public GameObject prefab;
		public float yLoc;
		public float zLoc;
		public float minDistToNextSpawn; 
		public float spawnOffsetX;
		public bool spawnToLeft;
	}

	//Set all of the objects to spawn
	public List<spawnObjs> spawns;
	
	//For the player
	private Transform player;
	
	//Spawn every 20-60 distance [VALS EDITABLE]
	public float rangeMin = 20;
	public float rangeMax = 60;
	bool calcNewSpawn = true;
	float lastSpawnPosX = 0;
	float newSpawnDist;
	float rangeDiff;

	// Use this for initialization
	void Start () {
		lastSpawnPosX = 0;
		player = transform;
		// The width of the random range is kept from the Inspector values even after rangeMin and
		// rangeMax are replaced.
		rangeDiff = rangeMax - rangeMin;
	}
	
	// Update is called once per frame
	void Update () {
		if (calcNewSpawn) {
			//New spawn to be random - randdist + offset
			newSpawnDist = rangeMin + Random.value * (rangeMax - rangeMin);
			lastSpawnPosX = player.position.x;
			calcNewSpawn = false;

			// Uniform choice; spawns must hold at least one entry or the index is out of range.
			int cID = Random.Range (0, spawns.Count);

			newSpawnDist += spawns[cID].spawnOffsetX;
			if (!spawns[cID].spawnToLeft){
				Instantiate (spawns[cID].prefab, new Vector3 (player.position.x + newSpawnDist, spawns[cID].yLoc, spawns[cID].zLoc), spawns[cID].prefab.transform.rotation);
			} else {
				// Left spawns are placed behind the player by the same distance.
				Instantiate (spawns[cID].prefab, new Vector3 (player.position.x - newSpawnDist, spawns[cID].yLoc, spawns[cID].zLoc), spawns[cID].prefab.transform.rotation);
			}

			// The next gap starts at the chosen prefab's minDistToNextSpawn; with 30 and rangeDiff
			// 40 it is drawn from 30 to 70.
			rangeMin = spawns[cID].minDistToNextSpawn;
			rangeMax = spawns[cID].minDistToNextSpawn + rangeDiff;

		} else if (player.position.x >= (lastSpawnPosX + newSpawnDist)) {
            calcNewSpawn = true;
        }
	}
}
