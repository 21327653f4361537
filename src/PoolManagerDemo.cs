using UnityEngine;

public class PoolManagerDemo : MonoBehaviour {

	public GameObject obj;
	// Use this for initialization
	void Start () 
	{
		// This spawns one copy of obj from the "Bullet" pool at obj's own position.
		PathologicalGames.PoolManager.Pools["Bullet"].Spawn(obj, obj.transform.position, Quaternion.identity);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
