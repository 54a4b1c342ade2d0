using UnityEngine;

public class RefScro : MonoBehaviour {
	int currentPoint;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.GetComponentInChildren<TextMesh>().text=setCurrent();
	}
	private string setCurrent(){
		if(currentPoint<ApplicationData.gameScro){
			currentPoint+=10;
		}
		if(ApplicationData.gameScro==0){
			currentPoint=0;
		}
		return currentPoint.ToString();
	}
}
