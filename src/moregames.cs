using UnityEngine;

public class moregames : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
    /// <summary>
    /// Clicking this object's collider does nothing.
    /// </summary>
    void OnMouseDown()
    {
    }
    
}
