// A stand-in for the Unity engine: the UI text and button, and their event.
using System.Collections.Generic;

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text;
	}

	public class Button : Behaviour {
		public Events.UnityEvent onClick = new Events.UnityEvent();
	}
}

namespace UnityEngine.Events {

	public delegate void UnityAction ();

	public class UnityEvent {
		List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener (UnityAction call) {
			listeners.Add(call);
		}

		public void Invoke () {
			foreach (UnityAction call in listeners) {
				call();
			}
		}
	}
}
