/*
 * Follows the tagged player from a fixed height each frame and zooms its orthographic view within
 * a clamped range.
 */
using UnityEngine;

public class CameraMinimap : MonoBehaviour {

	private Transform player;
	private Camera cam;
	private Vector3 offset = new Vector3(0, 20, 0);

	private void Start() {
		player = GameObject.FindGameObjectWithTag("Player").transform;
		cam = GetComponent<Camera>();
	}

	private void Update() {
		transform.position = player.position + offset;
	}

	public void ChangeCamera(float f) {
		cam.orthographicSize += f;
		// Keeps size between 50 and 70, so repeated calls stop at those bounds.
		cam.orthographicSize = Mathf.Clamp(cam.orthographicSize, 50, 70);
	}

}
