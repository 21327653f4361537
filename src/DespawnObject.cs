/*
 * Returns this object to the Items pool through PathologicalGames PoolManager half a second after
 * Start and again each time the object is enabled.
 */
using UnityEngine;
using System.Collections;

/******
 * This script despawn when items or object is dead 
 * **/
public class DespawnObject : MonoBehaviour {


	void Start(){
		PathologicalGames.PoolManager.Pools["Items"].Despawn( gameObject.transform, 0.5f);
	}

	void OnEnable(){
		PathologicalGames.PoolManager.Pools["Items"].Despawn( gameObject.transform, 0.5f);
	}

	IEnumerator DespawnItems(float time){
		yield return new WaitForSeconds(time);
		PathologicalGames.PoolManager.Pools["Items"].Despawn (transform);
	}

}
