using UnityEngine;

public class Platform2D : MonoBehaviour
{
	public Vector3 velocity{ get; protected set; }
	
	public Transform myTransform{get; protected set;}
	
	/// <summary>
	/// The base platform never overrides, and subclasses return true to take over.
	/// </summary>
	public virtual bool overrideX
	{
		get
		{
			return false;
		}
	}
	
	public virtual bool overrideY
	{
		get
		{
			return false;
		}
	}
	
	public virtual bool overrideAnimation
	{
		get
		{
			return false;
		}
	}
	
	void Start ()
	{
		// The transform is cached before DoStart so subclasses can use myTransform there.
		myTransform = transform;
		
		DoStart();
	}

	protected virtual void DoStart()
	{
	}
	
	void Update()
	{
		Move();
		DoUpdate();
	}
	
	protected virtual void Move()
	{
		// The platform moves by its velocity, scaled by the frame's time.
		myTransform.position += velocity * Time.deltaTime;
	}
	
 	protected virtual void DoUpdate()
	{
		// character update...
	}

	/// <summary>
	/// Called on the 'Collider Character Standing On'
	/// before either the 'Character' (and/or it's parent) is parented by the platform,
	/// OR when he's removed from the platform.
	/// </summary>
		
	public virtual Transform ParentOnStand(PlayerControl character)
	{
		// Returning null means the base platform parents nothing.
		return null;
	}
}
