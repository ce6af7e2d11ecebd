/*
 * Settings screen with three options (control type, hand side and game type), each shown as one
 * active GameObject from its array. Tapping an option's collider hides the current object,
 * advances its static index with wraparound and shows the next one. The indexes are static, so
 * Start restores the previous choice after a scene reload. The play button stores the target level
 * on Loading, then loads the next scene.
 */
using UnityEngine;

public class options_page : MonoBehaviour {
	
	public GameObject[] controlsType;
	public GameObject[] indiamode;
	public GameObject[] gameType;

	/// <summary>
	/// Control type has three choices, so controlsType must hold at least three objects.
	/// </summary>
	public static int controlNum =0 ;
	public static int handNum=0 ;    //value =0 for india  value =1 for universal
	public static int gameNum=0;     //value =0 for session Mode    value =1 for unlimited Mode
	
	public GUISkin Customskin;
	// Use this for initialization
	void Start () {
	
		// Only the selected entries are activated; the other entries keep whatever active state
		// the scene gives them.
		controlsType[controlNum].SetActive (true);
		indiamode[handNum].SetActive (true);
		gameType[gameNum].SetActive (true);
	}
	
	RaycastHit  hit = new RaycastHit ();
	
	Ray ray;
	
	// Update is called once per frame
	void Update (){
	
	
			if (Input.GetMouseButtonDown (0)) {
			
				ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				if (Physics.Raycast (ray, out hit)) {
					
				print(hit.transform.name +" :: ") ;
				
				
			if (hit.transform.name == "controlss") {
					
						controlsType[controlNum].SetActive (false);
					controlNum++ ;
					
					// Wraps after the last choice, so index 2 becomes 3 and resets to 0.
					if(controlNum >= 3){
							controlNum=0;
					}
					controlsType[controlNum].SetActive (true);
					
				}
				
				if (hit.transform.name == "handside") {
					indiamode[handNum].SetActive (false);
					handNum++;
					
					// Hand side has only two choices, so it toggles between 0 and 1.
					if(handNum >= 2){
						handNum=0;	
					}
					indiamode[handNum].SetActive (true);
				}
				
				if (hit.transform.name == "gameType") {
					
					gameType[gameNum].SetActive(false);
					gameNum ++ ;
					 
					if(gameNum >= 3 ) {
						gameNum=0;
					}
					
					gameType[gameNum].SetActive (true);
					   
				}
				
								 if (hit.transform.name == "play") {
									
                                                    // The Loading fields are set before LoadLevel so
                                                    // they hold these values when the next scene starts.
                                                    Loading.loadNow=false;
													Loading.levelName = "level2";
									                Application.LoadLevel("new_theme 1");
								}
				
			}
			
				
						
			}
			
	}
	
	 void OnGUI(){
		
	}
}
