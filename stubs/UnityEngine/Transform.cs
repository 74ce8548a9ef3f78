// plain stand-in for the Unity engine: place, turn and parent of an object, in world space through its parents
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		/// <summary>
		/// Internal fields in this stub, unlike Unity, where localPosition and localRotation are
		/// public properties that scripts can set.
		/// </summary>
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return parentTransform; } }

		/// <summary>
		/// Ignores the parents' localScale, unlike Unity, where a scaled parent also scales where
		/// its children sit in the world.
		/// </summary>
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformDirection (Vector3 direction) {
			return rotation * direction;
		}

		public void LookAt (Vector3 target, Vector3 up) {
			rotation = Quaternion.LookRotation (target - position, up);
		}

		public void SetParent (Transform p, bool worldPositionStays = true) {
			Vector3 pos = position;
			Quaternion rot = rotation;
			if (parent != null) parent.children.Remove (this);
			parentTransform = p;
			if (p != null) p.children.Add (this);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
			}
		}

		public void SetSiblingIndex (int index) {
			parent.children.Remove (this);
			parent.children.Insert (Math.Min (index, parent.children.Count), this);
		}

		internal override Component Copy (GameObject owner) {
			Transform t = (Transform)base.Copy (owner);
			t.parentTransform = null;
			t.children = new List<Transform> ();
			return t;
		}
	}
}
