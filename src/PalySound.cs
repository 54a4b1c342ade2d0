/*
 * Plays one of six optional audio sources when other objects send it the matching Play message,
 * such as PlayTouch or PlayClick; a null source is skipped.
 */
using UnityEngine;

public class PalySound : MonoBehaviour {
	public AudioSource touched;
	public AudioSource expt;
	public AudioSource water;
	public AudioSource click;
	public AudioSource newreco;
	public AudioSource count;
	private int soundOn;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Rereading the "sound" preference each frame lets a toggle apply at once; clips play only
		// while it is 1, and it defaults to 1.
		soundOn = PlayerPrefs.GetInt("sound",1);
		Debug.Log(soundOn);
	}

	void PlayTouch(){
		if(touched!=null&&soundOn==1){
			touched.Play();
		}
	}
	void PlayExpt(){
		if(expt!=null&&soundOn==1){
			expt.Play();
		}
	}
	void PlayWater(){
		if(water!=null&&soundOn==1){
			water.Play();
		}
	}
	void PlayClick(){
		if(click!=null&&soundOn==1){
			click.Play();
		}
	}
	void PlayReco(){
		if(newreco!=null&&soundOn==1){
			newreco.Play();
		}
	}
	void PlayCount(){
		if(count!=null&&soundOn==1){
			count.Play();
		}
	}
}
