/*
 * Holds four Inspector flags naming scene kinds; both of its methods are empty.
 */
using UnityEngine;

public class TestScenes : MonoBehaviour 
{
	public bool isMenu;
	public bool isLF;
	public bool isLC;
	public bool isIngame;
	void Start () 
	{
	
	}
	
	void OnGui()
	{
	}
}
