// Stand-in for Unity's UI (UnityEngine.UI) and events (UnityEngine.Events): a Text that holds its
// string and a Scrollbar whose value, kept in 0..1, raises onValueChanged when it changes.
using System;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		event UnityAction calls;

		public void AddListener(UnityAction call) { calls += call; }
		public void Invoke() { calls?.Invoke(); }
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Scrollbar : MonoBehaviour
	{
		float current;
		public Events.UnityEvent onValueChanged = new Events.UnityEvent();

		public float value
		{
			get { return current; }
			set
			{
				value = Math.Clamp(value, 0, 1);
				if (value == current) return;
				current = value;
				onValueChanged.Invoke();
			}
		}
	}
}
