/*
 * Shows a key-binding prompt with three stacked displays for the prompt text, the current key and
 * the remaining time. It has no buttons. Its OnGui advances the PopKeyBinder through Update before
 * the base pass, and the success and optional cancel callbacks are handed to it at construction.
 */
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Interpretters.Simple;
using SeltaVel.Ui.Consoles.Interpretters.Subjective;
using SeltaVel.Ui.Consoles.Segments;
using SeltaVel.Ui.Special.PopUps.Internal;
using System;
using UnityEngine;

namespace SeltaVel.Ui.Special.PopUps
{
	public class PopupKeyBinder : AbstractPopup<PopKeyBinder>
	{
		/// <summary>
		/// The success callback receives a KeyCode and a PlayerProfiles.KeyMod; cancel defaults to
		/// null when omitted.
		/// </summary>
		public PopupKeyBinder(string title, string content, float timeout, Action<KeyCode, PlayerProfiles.KeyMod> success, Action cancel = null)
			: base(title, new PopKeyBinder(content, timeout, success, cancel))
		{
		}

		protected override void AddContentToWindow(ConsoleWindow window)
		{
			ScreenSegmentStandard contentSegment = window.Screen.CreateStandardSegment();
			contentSegment.SpaceAbove = 10f;
			contentSegment.AddInterpretter(new SubjectiveDisplay<PopKeyBinder>(_focus, M.m(new Func<PopKeyBinder, string>((PopKeyBinder I) => I.content)), null)
			{
				WrapText = true
			});
			window.Screen.CreateSpace(0);
			ScreenSegmentStandard keySegment = window.Screen.CreateStandardSegment();
			// KeyString and TimeoutString are read through lambdas, so these displays show
			// whatever the last Update left in the PopKeyBinder.
			keySegment.AddInterpretter(new SubjectiveDisplay<PopKeyBinder>(_focus, M.m(new Func<PopKeyBinder, string>((PopKeyBinder I) => I.KeyString)), null));
			window.Screen.CreateSpace(0);
			ScreenSegmentStandard timeoutSegment = window.Screen.CreateStandardSegment();
			timeoutSegment.SpaceBelow = 10f;
			timeoutSegment.AddInterpretter(new SubjectiveDisplay<PopKeyBinder>(_focus, M.m(new Func<PopKeyBinder, string>((PopKeyBinder I) => I.TimeoutString)), null));
		}

		public override void OnGui()
		{
			// Update is called ahead of base.OnGui on every pass, so the state the displays read
			// has been advanced first.
			_focus.Update();
			base.OnGui();
		}
	}
}
