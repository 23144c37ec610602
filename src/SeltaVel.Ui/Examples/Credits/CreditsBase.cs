/*
 * Shared base for the credit tabs: a SuperScreen whose focus is one Credits object, passed with
 * the window to the base constructor.
 */
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Displayer;
using SeltaVel.Ui.Displayer.Types;
using SeltaVel.Ui.Examples.Credits;
using SeltaVel.Ui.Tips;
using UnityEngine;
using SeltaVel.Core.UnityCallbacks;

namespace SeltaVel.Ui.Examples.Credits
{
	public abstract partial class CreditsBase : SuperScreen<Credits>
	{
		protected CreditsBase(ConsoleWindow window, Credits focus) : base(window, focus)
		{
		}
	}
}
