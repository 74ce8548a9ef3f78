// stands in for a clip that ends with an event calling Disabler.DisableObject; it plays at its
// animator's speed from each time its object is shown
using System.Collections;
using UnityEngine;

public class ClipTimer : MonoBehaviour {

	public float length = 1;

	private void OnEnable() {
		StartCoroutine(Play());
	}

	private IEnumerator Play() {
		Animator anim = GetComponent<Animator>();
		for (float t = 0; t < length; t += Time.deltaTime * anim.speed) yield return null;
		gameObject.SendMessage("DisableObject");
	}

}
