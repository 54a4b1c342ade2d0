using UnityEngine;

public class helpButton : MonoBehaviour {
	public GameObject helpImg;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){
		if(helpImg.activeSelf){
			helpImg.SetActive(false);
		}else{
			helpImg.SetActive(true);
		}
	}
	 
}
