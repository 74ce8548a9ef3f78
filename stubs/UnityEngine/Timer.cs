// plain stand-in for the Unity engine: a pending invoke or a running coroutine
using System.Collections;

namespace UnityEngine {
	class Timer {
		public string name;
		public float time, repeat;
		public int frame;
		public IEnumerator routine;
	}
}
