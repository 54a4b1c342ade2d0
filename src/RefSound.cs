/*
 * Each frame shows the sound-on or sound-off object to match the "sound" preference, default on,
 * and shows helpButton.
 */
using UnityEngine;

public class RefSound : MonoBehaviour {

	public GameObject soundOn;
	public GameObject soundOff;
	public GameObject helpButton;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		int soundIsOn= PlayerPrefs.GetInt("sound",1);
		if(soundIsOn==0){
			soundOff.SetActive(true);
			soundOn.SetActive(false);
		}else{
			soundOff.SetActive(false);
			soundOn.SetActive(true);
		}
		helpButton.SetActive(true);
		// Checked last so that gameState 1 or 2 hides all three, overriding the preference result.
		if(ApplicationData.gameState==2||ApplicationData.gameState==1){
			soundOff.SetActive(false);
			soundOn.SetActive(false);
			helpButton.SetActive(false);
		}
	}
}
