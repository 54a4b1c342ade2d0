/*
 * Slides a row of scene panels as the shared score rises. Each frame, Update picks the last
 * threshold the score has reached, plays a sound when that stage changes, and calls Change, which
 * moves panels toward the exit object or toward recorded start positions. Change also writes
 * ApplicationData.gameState, setting it to 1 while panels move and 2 once they settle, and leaves
 * state 3 untouched. State 4 runs the rollback cases instead. Start must run first so that
 * startPos holds the original positions.
 */
using UnityEngine;

public class ChangeScene : MonoBehaviour {

	public GameObject[] SceneObj;
	public AudioSource Sound;
	public GameObject outObj;
	/// <summary>
	/// Score thresholds. Index i is chosen once ApplicationData.gameScro reaches sigleSco[i].
	/// </summary>
	public int[] sigleSco;

	/// <summary>
	/// Change reads indices 0 to 2 of both arrays, so SceneObj needs at least three panels.
	/// </summary>
	private Vector3[] startPos;
	private int scene;
	private int currentScene;

	public float speed = 5;

	// Use this for initialization
	void Start () {
		startPos = new Vector3[SceneObj.Length];
		for(int i = 0; i < SceneObj.Length; i++)
		{
			startPos[i] = SceneObj[i].transform.position;
		}
		scene = 0;
		currentScene = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Scanning starts at the current scene, and the last threshold reached wins; its index is
		// held to the last panel.
		for(int i = scene; i < sigleSco.Length; i++)
		{
			if(ApplicationData.gameScro >= sigleSco[i])
			{
				// For example, with sigleSco {0,100,250}, a score of 120 and scene 0, indices 0
				// and 1 pass and 2 fails, so scene becomes 1.
				scene = Mathf.Min(i, SceneObj.Length - 1);
			}
		}
		
		if(scene != currentScene)
		{
			if(Sound != null && PlayerPrefs.GetInt("sound",1) == 1)
			{
				Sound.Play();
				currentScene = scene;	
			}
		}
		// State 4 rolls the panels back to their start positions; scene returns to 0 once the
		// panels are home.
		if(ApplicationData.gameState == 4)
		{
			if(scene == 2)
			{
				Change(3);
			}
			if(scene == 1)
			{
				Change(4);
			}
		}
		else
		{
		Change(scene);
		}
	}
	void Change(int sce)
	{
		// This is the most distance a panel moves this frame; speed 5 at 0.02 seconds gives 0.1
		// units.
		float mag = speed * Time.deltaTime;
		switch(sce)
		{
		case 0:
			SceneObj[1].SetActive(false);
			SceneObj[2].SetActive(false);
			break;
		case 1:
			SceneObj[2].SetActive(false);
			SceneObj[1].SetActive(true);
			SceneObj[0].transform.position = Vector3.MoveTowards(SceneObj[0].transform.position,outObj.transform.position, mag);
			SceneObj[1].transform.position = Vector3.MoveTowards(SceneObj[1].transform.position, startPos[0], mag);
			SceneObj[2].transform.position = Vector3.MoveTowards(SceneObj[2].transform.position, startPos[1], mag);
			// Exact equality works because MoveTowards returns the target itself once it is within
			// mag.
			if(SceneObj[1].transform.position == startPos[0] && ApplicationData.gameState != 3)
			{
				ApplicationData.gameState = 2;
				SceneObj[0].SetActive(false);
			}
			else if(ApplicationData.gameState != 3)
			{
				ApplicationData.gameState = 1;
			}
			break;
		case 2:
			SceneObj[2].SetActive(true);
			SceneObj[1].transform.position = Vector3.MoveTowards(SceneObj[1].transform.position,outObj.transform.position, mag);
			SceneObj[2].transform.position = Vector3.MoveTowards(SceneObj[2].transform.position,startPos[0], mag);
			if(SceneObj[2].transform.position == startPos[0] && ApplicationData.gameState != 3)
			{
				ApplicationData.gameState = 2;
				SceneObj[1].SetActive(false);
			}
			else if(ApplicationData.gameState != 3)
			{
				ApplicationData.gameState = 1;
			}
			break;
		case 3:
			SceneObj[0].transform.position = Vector3.MoveTowards(SceneObj[0].transform.position,startPos[0], mag);
			SceneObj[1].transform.position = Vector3.MoveTowards(SceneObj[1].transform.position, startPos[1], mag);
			SceneObj[2].transform.position = Vector3.MoveTowards(SceneObj[2].transform.position, startPos[2], mag);
			// Setting scene to 0 ends the rollback, and the next scan starts again from index 0.
			if(SceneObj[1].transform.position == startPos[1])
			{
				scene = 0;
			}
			SceneObj[0].SetActive(true);
			SceneObj[1].SetActive(false);
			break;
		case 4:
			SceneObj[0].transform.position = Vector3.MoveTowards(SceneObj[0].transform.position,startPos[0], mag);
			SceneObj[1].transform.position =Vector3.MoveTowards(SceneObj[1].transform.position,startPos[1], mag);
		 	SceneObj[2].transform.position = Vector3.MoveTowards(SceneObj[2].transform.position,  startPos[2], mag);
			if(SceneObj[0].transform.position == startPos[0])
			{
				scene =0;
			}
			SceneObj[0].SetActive(true);
			SceneObj[1].SetActive(true);
			break;
		}
	}
	
}
