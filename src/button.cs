/*
 * Draws three immediate-mode GUI buttons that each toggle one of chosen, next or third; switching
 * one on switches the other two off.
 */
using UnityEngine;

public class button : MonoBehaviour {
	public GameObject chosen;
	public GameObject next;
	public GameObject third;
	void OnGUI(){
		 if(GUILayout.Button("castle/hide")){
			if(chosen.active==false){
				chosen.active=true;
				next.active=false;
				third.active=false;
				}else{
				// A second click only hides the target; the other two stay as they are.
				chosen.active=false;
				}	
			}
		 if(GUILayout.Button("space/hide")){
				if(next.active==false){
					next.active=true;
					chosen.active=false;
					third.active=false;
				}else{
					next.active=false;
				}
			 }

		 if(GUILayout.Button("sweet/hide")){
			if(third.active==false){
				third.active=true;
				next.active=false;
				chosen.active=false;
			}
			else{
				third.active=false;
			}
	}
}
}
