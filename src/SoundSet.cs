using UnityEngine;

public class SoundSet : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){
		if(PlayerPrefs.GetInt("sound",1)==0){
			PlayerPrefs.SetInt("sound",1);
		}else{
			PlayerPrefs.SetInt("sound",0);
		}
		Debug.Log(PlayerPrefs.GetInt("sound",0));
	}
}
