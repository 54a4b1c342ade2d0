using UnityEngine;

public class OutButton : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){
		Application.Quit();
		sound();
	}
	public void sound(){
		GameObject MainCamera=GameObject.Find("Main Camera");
		MainCamera.SendMessage("PlayClick");
	}
}
