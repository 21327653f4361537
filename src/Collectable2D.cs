using UnityEngine;

public class Collectable2D : MonoBehaviour 
{

	public SpriteRenderer myRenderer;

	public ParticleSystem particles;

	/// <summary>
	/// Only colliders that carry a HitBox2D collect, and the HitBox2D decides what the pickup
	/// gives.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other) 
	{
		HitBox2D hb= other.gameObject.GetComponent<HitBox2D>();
		if(hb!=null)
		{
			hb.Collect(this);
			
			if(particles!=null)
			{
				particles.Play();
			}
			
			// Hiding the renderer and disabling collisions on both objects prevents a second
			// pickup while the particles still play.
			myRenderer.enabled=false;
			if(myRenderer.gameObject.GetComponent<Collider2D>()!=null)
			{
				myRenderer.gameObject.GetComponent<Collider2D>().enabled=false;
			}
			if(myRenderer.gameObject.GetComponent<Rigidbody2D>()!=null)
			{
				myRenderer.gameObject.GetComponent<Rigidbody2D>().isKinematic=true;
			}
			this.GetComponent<Collider2D>().enabled=false;
			if(this.GetComponent<Rigidbody2D>()!=null)
			{
				this.GetComponent<Rigidbody2D>().isKinematic=true;
			}
			// Only the "Player" tag deactivates the object. Other collectors leave it hidden but
			// active.
			if( other.tag == "Player")
			{
				gameObject.SetActive(false);
			}
		}
	}
}

/// <summary>
/// Base class for collidable 2D objects that can be damaged.
/// </summary>
public class HitBox2D : MonoBehaviour 
{

	/// <summary>
	/// Damage the object by the specified amount.
	/// </summary>
	/// <param name="amount">Amount.</param>
	public virtual void Damage(int amount)
	{

	}

	/// <summary>
	/// Called when a collectable is picked up.
	/// </summary>
	public virtual void Collect(Collectable2D collectable)
	{

	}

}
