/*
 * Exposes Unity's fullscreen flag as a property and stores no state of its own.
 */
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Examples
{
	public class OptionsMenu
	{
		public bool Fullscreen
		{
			get
			{
				return Screen.fullScreen;
			}
			set
			{
				Screen.fullScreen = value;
			}
		}

		public OptionsMenu()
		{
		}
	}
}
