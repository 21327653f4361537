/*
 * Moves its object by speed × direction each second. When isLoopping is on, it also recycles child
 * renderers so a background repeats without end. Start collects the children that have a Renderer,
 * in child order. Update moves the first one past the last once the main camera can't see it, then
 * sends it to the end of the list.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
public class ScrollScript : MonoBehaviour 
{
	public bool isLoopping;
	List<Transform> backgroundPart;
	public Vector2 speed=new Vector2(0,0);
	public Vector2 direction = new Vector2(-1,0);
	Vector2 repeatableSize;

	void Start () 
	{
		if(isLoopping)
		{
			backgroundPart = new List<Transform>();
			
			for(int i=0;i<transform.childCount;i++)
			{
				Transform child = transform.GetChild(i);
				if(child.GetComponent<Renderer>()!=null)
				{
					backgroundPart.Add(child);
				}
			}
			
			// With no parts an error is logged; Update then finds no first child and only moves
			// the object.
			if(backgroundPart.Count==0)
			{
				Debug.LogError("Nothing to scroll!");
			}
		}
	}
	
	void Update () 
	{
		// For example, speed (2,0) with direction (-1,0) gives -2 units per second on x.
		Vector3 movement = new Vector3(speed.x*direction.x,speed.y*direction.y,0);
		movement *= Time.deltaTime;
		transform.Translate(movement);
		if(isLoopping)
		{
			Transform firstChild = backgroundPart.FirstOrDefault();
			if(firstChild!=null)
			{
				// Only the head of the list is tested and then placed after the tail, so the parts
				// must be ordered left to right in the hierarchy.
				if( !firstChild.GetComponent<Renderer>().IsVisibleFrom(Camera.main) )
				{
					Transform laseChild = backgroundPart.LastOrDefault();
					Vector3 pos = laseChild.transform.position;
					// The part goes to the last part's x plus that part's width, keeping its own y
					// and z. A last part at x = 10 that is 5 wide puts it at x = 15.
					Vector3 extend = laseChild.GetComponent<Renderer>().bounds.max - laseChild.GetComponent<Renderer>().bounds.min;
					firstChild.position = new Vector3(pos.x+extend.x,firstChild.position.y,firstChild.position.z);
					Debug.Log("First"+firstChild.position );
					// Moving it to the end keeps the list in screen order for the next check.
					backgroundPart.Remove(firstChild);
					backgroundPart.Add(firstChild);
				}
			}
		}
	}
}
