/*
 * Spawns numberOfObjects prefabs, evenly spaced on a circle of the given radius in the XZ plane
 * around the world origin.
 */
using UnityEngine;

public class SA : MonoBehaviour {

	public GameObject prefab;
	public GameObject[] cubes;
	public int numberOfObjects = 20;
	public float radius = 5f;
	
	// Use this for initialization
	void Start () 
	{
		for (int i= 0; i < numberOfObjects; i++)
		{
			// Each step is 2π/n; with n = 20 that is 18 degrees.
			float angle = i * Mathf.PI *2/numberOfObjects;
			Vector3 pos = new Vector3(Mathf.Cos(angle), 0, Mathf.Sin(angle))*radius;
			Instantiate(prefab,pos,Quaternion.identity);
		}

		// This collects every object tagged "cubes" in the scene, not only these prefabs.
		cubes = GameObject.FindGameObjectsWithTag("cubes");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
