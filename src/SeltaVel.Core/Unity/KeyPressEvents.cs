using System;
using UnityEngine;

namespace SeltaVel.Core.Unity
{
	/// <summary>A key the game listens for; KeyPressed runs when it goes down.</summary>
	public class KeyPressEvent
	{
		public readonly KeyCode Key;

		public KeyPressEvent(KeyCode key)
		{
			Key = key;
		}

		public event Action KeyPressed;

		public void Raise() => KeyPressed?.Invoke();
	}

	public static class KeyPressEvents
	{
		public static readonly KeyPressEvent _F9 = new KeyPressEvent(KeyCode.F9);

		public static readonly KeyPressEvent Benchmarker = new KeyPressEvent(KeyCode.F10);

		public static readonly KeyPressEvent[] All = { _F9, Benchmarker };
	}

	public static class Mouse
	{
		/// <summary>The mouse position in GUI coordinates (origin top-left), before any GUI matrix.</summary>
		public static Vector2 MousePositionToGuiCoords_GuiOnly()
		{
			var p = Input.mousePosition;
			return new Vector2(p.x, Screen.height - p.y);
		}
	}
}
