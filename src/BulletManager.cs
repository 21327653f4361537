using UnityEngine;

public class BulletManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "Player")
		{
			GameControler.Instance.bulletItem++;
			// Ammo is capped at 20, so a pickup at 20 stays at 20.
			if(GameControler.Instance.bulletItem >= 20)
			{
				GameControler.Instance.bulletItem = 20;
			}
			AudioManager.instance.SoundItems.play();
			Destroy(this.gameObject);

			// The position is still readable here because Destroy takes effect at the end of the
			// frame.
			SpecialEffect.Instance.Explosions(transform.position);
		}
	}
}
