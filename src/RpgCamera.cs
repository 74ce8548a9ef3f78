/*
 * Orbits the camera around a focal point that trails the tagged player at a smoothed offset.
 * Update turns pointer axes into yaw and clamped pitch, or follows the player's heading when
 * stayBehindTarget is set, and moves the focal point. LateUpdate then eases rotation and distance
 * toward those targets and pulls the camera in when a linecast hits collision layers. The focal
 * point is a separate scene object created at start.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class RpgCamera : MonoBehaviour {

	private Transform target;
	[HideInInspector]
	public bool stayBehindTarget = false;
	[HideInInspector]
	public float minAngle = 0;
	private float rotationSmoothing;
	[HideInInspector]
	public float distance;
	[HideInInspector]
	public float minDistance;
	[HideInInspector]
	public float maxDistance;
	[HideInInspector]
	public float zoomSmoothing;
	public LayerMask collisionLayers = new LayerMask();
	private float collisionBuffer = 0.2f;
	[HideInInspector]
	public Vector3 targetOffset = new Vector3(0f, 1f, 0f);
	private float smoothOffsetSpeed = 5f;
	private Vector3 _currentOffset = new Vector3();
	private float _oldDistance;
	private Quaternion _oldRotation = new Quaternion();
	private Transform _t;
	private Transform _focalPoint;
	[HideInInspector]
	public Vector2 originRotation = new Vector2(0, 30);
	[HideInInspector]
	public float returnSmoothing = 5;
	[HideInInspector]
	public float maxAngle = 80;
	[HideInInspector]
	public Vector2 rotationSensitivity = new Vector2(5, 5);
	private Vector2 _angle = new Vector2();
	private string mouseHorizontalAxis = "Mouse X";
	private string mouseVerticalAxis = "Mouse Y";
	private bool _userInControl = false;

	private void Start() {
		target = GameObject.FindGameObjectWithTag("Player").transform;
		_t = transform;
		_oldDistance = distance;
		_angle = originRotation;
		_currentOffset = targetOffset;
		CreateFocalPoint();
		Quaternion e = Quaternion.Euler(_angle.y, _angle.x, 0);
		// Places the camera at the starting angle and distance right away, so the first frame
		// needs no easing.
		_t.position = _focalPoint.position + targetOffset - (e * Vector3.forward * distance);
		_t.LookAt(_focalPoint.position, Vector3.up);
		_oldRotation = e;
	}

	private void Update() {
		_userInControl = false;

		float vertical = CrossPlatformInputManager.GetAxis(mouseVerticalAxis) * rotationSensitivity.y;

		if (stayBehindTarget) {
			_angle.x = target.rotation.eulerAngles.y;
		} else {
			_userInControl = true;
			float horizontal = CrossPlatformInputManager.GetAxis(mouseHorizontalAxis) * rotationSensitivity.x;
			_angle.x += horizontal;
		}
		// Subtracts vertical input from pitch and keeps it between minAngle and maxAngle.
		_angle.y = Mathf.Clamp(_angle.y - vertical, minAngle, maxAngle);
		ClampAngle(ref _angle);
		Vector3 trgOffset = target.rotation * targetOffset;
		_currentOffset = Vector3.Lerp(_currentOffset, trgOffset, smoothOffsetSpeed * Time.deltaTime);
		_focalPoint.position = target.position + _currentOffset;
	}

	private void LateUpdate () {
		rotationSmoothing = ((rotationSensitivity.x > rotationSensitivity.y) ? rotationSensitivity.x : rotationSensitivity.y) + 3;
		Quaternion gt = Quaternion.Euler(_angle.y, _angle.x, 0);
		// Smoothing uses the larger sensitivity plus 3, so (5, 5) gives 8; returnSmoothing applies
		// only when following the target's heading.
		Quaternion crt = Quaternion.Lerp(_oldRotation, gt, Time.deltaTime * ((_userInControl) ? rotationSmoothing : (stayBehindTarget) ? returnSmoothing : rotationSmoothing));
		_oldRotation = crt;
		float d = Mathf.Lerp(_oldDistance, distance, Time.deltaTime * zoomSmoothing);
		// The probe reaches past the desired distance by collisionBuffer, so the camera stops
		// short of walls instead of touching them.
		Vector3 pto = _focalPoint.position - (crt * Vector3.forward * (distance + collisionBuffer));

        RaycastHit hit;
        if (Physics.Linecast(_focalPoint.position, pto, out hit, collisionLayers)) {
			float tD = Vector3.Distance(_focalPoint.position, hit.point) - collisionBuffer;
			// A hit can only shorten the eased distance; once the line is clear, the distance
			// eases back out from the shortened value.
			if (d > tD) d = tD;
		}
		_oldDistance = d;
		_t.position = _focalPoint.position - (crt * Vector3.forward * d);
		_t.LookAt(_focalPoint.position, Vector3.up);
	}

	private void CreateFocalPoint() {
		GameObject fg = new GameObject();
		fg.name = "_SRPGCfocalPoint";
		_focalPoint = fg.transform;
		_focalPoint.position = target.position + (target.rotation * targetOffset);
	}

	private void ClampAngle(ref Vector2 angle) {
		// Wraps each angle back by one turn past ±180, keeping yaw from growing without bound as
		// the pointer keeps turning.
		if (angle.x < -180f) angle.x += 360f;
		else if (angle.x > 180f) angle.x -= 360f;
		if (angle.y < -180f) angle.y += 360f;
		else if (angle.y > 180f) angle.y -= 360f;
	}

}
