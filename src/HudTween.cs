using UnityEngine;
using System.Collections;

public class HudTween : MonoBehaviour {

	public GameObject cam; // used some canvases with their point light cams
	public Vector2 closePos;
	public Vector2 openPos;
	RectTransform rect;
	Vector2 newPos;
	bool open;
	public bool startOpen;
	public float speed = 5;

	void Awake (){
		rect = GetComponent<RectTransform> ();
		// Starts at its target; the Lerp only moves it once ChangePos changes newPos.
		newPos = startOpen ? openPos : closePos;
		open = startOpen;
	}

	void Update () {
		// lerp to the position slow
		rect.anchoredPosition = Vector2.Lerp (rect.anchoredPosition, newPos, Time.deltaTime * speed);
	}

	public void ChangePos () {
		CheckDisable (true); // enable it
		open = !open; // change "is open" state
		newPos = open ? openPos : closePos; // change the new position
		// Restarted so an earlier run can't disable the object while it moves again.
		StopCoroutine ("GoToPos"); // when this called the lerp should start again
		StartCoroutine ("GoToPos");
	}

	IEnumerator GoToPos () 
	{
		// Waits until within 0.1 units, since the Lerp never gets exactly there.
		while (Vector2.Distance (rect.anchoredPosition, newPos) > 0.1f){ // numerator is working until the lerp has finished
			yield return null;
		}
		CheckDisable (false);
	}

	void CheckDisable (bool b) 
	{
		// disable the object when it closes, so less lag is generated 
		if (!open) 
		{
			gameObject.SetActive (b); // if the cam is also used the cam should not be mixed on screen
			if (cam) 
				cam.SetActive (b);
		}
	}

}
