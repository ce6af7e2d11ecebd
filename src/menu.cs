using UnityEngine;

public class menu : MonoBehaviour
{
	
	RaycastHit  hit = new RaycastHit ();
	
	Ray ray;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	
	// Update is called once per frame
	void Update ()
	{
			if (Input.GetMouseButtonDown (0)) {
			
					ray = Camera.main.ScreenPointToRay (Input.mousePosition);
					if (Physics.Raycast (ray, out hit))
							if (hit.transform.name == "play") {

							Application.LoadLevel("carSelection");
						}
		
			}
			
	}
}
