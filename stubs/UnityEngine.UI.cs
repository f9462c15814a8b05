// Stand-in for the engine's UI and event system: the components the game's scripts and its start use.
using System;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public Action onClick;
	}

	public class Toggle : Behaviour
	{
		public bool isOn = true;
		public Action onValueChanged;
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData { }
}
