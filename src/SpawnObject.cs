using UnityEngine;

/***
 * Spawn Object
 * 
 * **/
public class SpawnObject : MonoBehaviour {


}
