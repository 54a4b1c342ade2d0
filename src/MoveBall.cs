using UnityEngine;
using System.Collections;

public class MoveBall : MonoBehaviour {
	public float pow;
	private bool canTouch;
	private bool LOAD;
	private bool SEND=true;
	// Use this for initialization
	void Start () {
		LOAD=false;
		rigidbody.Sleep();
	}
	
	// Update is called once per frame
	void Update () {
	if(ApplicationData.wait){
		rigidbody.Sleep();
		}else{
			if(ApplicationData.gameState==2&&LOAD){
				rigidbody.WakeUp();
			}
		}
	}

 	IEnumerator OnMouseDown ()
	{
		if(canTouch){
		// Project object from world to screen space.
			Vector3 ScreenSpace = Camera.main.WorldToScreenPoint (transform.position);
		// Calculate the difference between the object position and the mouse position on the screen
		// and store in a offset variable.
			Vector3 offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, ScreenSpace.z)); 
		// Continue dragging until mouse is release.
			while (Input.GetMouseButton(0)){
			// Store the co-ordinates of mouse position from the screen.
				Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, ScreenSpace.z);
			// Convert those position to world coordinate for our object to follow.
				Vector3 CurPosition = Camera.main.ScreenToWorldPoint(curScreenSpace) + offset;
				transform.position = CurPosition;
				if(SEND){
					sendMessage();
				}
				yield return new WaitForFixedUpdate();
			}
		}

	}
	public void setRigidbody(){
		rigidbody.WakeUp();
		rigidbody.AddForce(Vector3.down*pow);
		canTouch=true;
		LOAD=true;
	}
	public void sendMessage(){
		GameObject grandparent = transform.parent.parent.gameObject;
		sound();
		SEND=false;
		grandparent.SendMessage("playPar",gameObject);
	}
	public void sound(){
		GameObject MainCamera=GameObject.Find("Main Camera");
		MainCamera.SendMessage("PlayTouch");
	}
}
