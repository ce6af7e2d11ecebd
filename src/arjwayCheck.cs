using UnityEngine;
using System.Collections;

public class arjwayCheck : MonoBehaviour{
	
	//the path object
	public Transform[] waypoints;
	
	//the speed at wicth the object will move
	public float	speed = 2.0f;
	public float	waypointRadius = 1.0f;
	
	public bool     loop;
	
	public int waittime;
	//private,the heading of the object
	private Vector3 currentHeading;
	private Vector3 targetHeading;
	
	//private,the active waypoint
	private int targetwaypoint;
	//private,cached version of transform
	private Transform _transform;
	
	private bool isstart;
	public GameObject targettolook ;
	int count;
	GameObject lookat;
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start ()
	{
		_transform = transform;
		
		targetwaypoint = 0;
		
		isstart =true;
		count = 0;
	}
	
	void FixedUpdate ()
	{
		if(isstart==true)
		{
			// MoveTowards never overshoots, so the object always gets within the radius, even when
			// the radius is 0. The waypoints array must not be empty.
			if(Vector3.Distance(_transform.position,waypoints[targetwaypoint].position)<=waypointRadius)
			{
				targetwaypoint++;
				// After the last waypoint the index wraps to 0. Without loop, the component
				// disables itself, but this call still takes one step toward waypoint 0.
				if(targetwaypoint>=waypoints.Length)
				{
					targetwaypoint=0;
					if(!loop){
						enabled=false;
					}
				}
			}
			// The step per physics tick is speed times the fixed time step, so 2 × 0.02 = 0.04
			// units.
			_transform.position = Vector3.MoveTowards(_transform.position,waypoints[targetwaypoint].position,Time.deltaTime*(speed));
		}
		if (targettolook) {
			transform.LookAt(targettolook.transform);
		}
	}
	
	/// <summary>
	/// Raises the draw gizmos event.
	/// </summary>
	public void OnDrawGizmos()
	{
		if(waypoints == null)
		{
			return ;
		}
		// Spheres show the arrival radius. Lines join consecutive waypoints, with none from the
		// last back to the first.
		for(int i =0;i< waypoints.Length;i++)
		{
			Gizmos.color = new Color(0.9f,0.0f,0.0f,0.3f);
			Gizmos.DrawSphere(waypoints[i].position,waypointRadius);
			
			Gizmos.color = Color.red;
			Vector3 current = waypoints[i].position;
			if(i>0)
			{	
				Vector3 prev = waypoints[i-1].position;
				Gizmos.DrawLine(prev,current);
			}
		}
	}
	
	IEnumerator wait()
	{
		yield return new WaitForSeconds(waittime);
		isstart = true;
	}
}
