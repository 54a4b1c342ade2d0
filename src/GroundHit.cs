/*
 * When a collider whose tag matches a non-empty _tag entry enters, level resets to 0 and gameState
 * becomes 4 unless already 5; every entering object and its parent are destroyed regardless.
 */
using UnityEngine;

public class GroundHit : MonoBehaviour {

	public string[] _tag;

	private string info;
	public GameObject[] _except;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		info="当前分值："+ApplicationData.gameScro;
	}
	void OnGUI () {
	}

	private void OnTriggerEnter(Collider other){
		string tag=other.gameObject.tag;
		for(int i=0;i<_tag.Length;i++){
			if(_tag[i]!=null&&_tag[i]!=string.Empty){
				if(_tag[i]==tag){
					ApplicationData.level=0;
					if(ApplicationData.gameState!=5){
						ApplicationData.gameState=4;
					}
				}
			}
		}
		Destroy(other.gameObject);
		// Entering objects need a parent here, or this line throws.
		Destroy(other.gameObject.transform.parent.gameObject);
	}
	private void OnTriggerExit(Collider other){

	}
	private void OnTriggerStay(Collider other){

	}
}
