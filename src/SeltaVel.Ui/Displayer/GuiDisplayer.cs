/*
 * Concrete singleton displayer. GetSingleton creates it lazily; its constructor hooks F9 to toggle
 * displayGUIs, and TearDown unhooks F9 and clears the singleton, so the next call builds a fresh
 * instance. It adds queries that summarise the GuiSettings of the active level, a routine that
 * tiles every rect of the active guis across a 1280 by 800 area, and a LateUpdate that sends the
 * UI state to user input and applies profile auto-configuration each frame.
 */
using System.Linq;
using SeltaVel.Core.Constants;
using SeltaVel.Core.Drawing;
using SeltaVel.Core.UiSounds;
using SeltaVel.Core.Unity;
using SeltaVel.Ftd.LearningMaterial.LearningHelp;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Displayer.Types;
using SeltaVel.Ui.Special.InfoStore;
using UnityEngine;

namespace SeltaVel.Ui.Displayer
{
	public class GuiDisplayer : GuiDisplayBase
	{
		public static ILocFile _locFile;
		private readonly AutoConfigure _configure = new AutoConfigure();

		static GuiDisplayer()
		{
			_locFile = Loc.GetFile("UI_Displayer_GUI");
		}

		/// <summary>
		/// The handler is kept so that TearDown can remove the same delegate from F9.
		/// </summary>
		private readonly System.Action _f9Pressed;

		private GuiDisplayer()
		{
			KeyPressEvents._F9.KeyPressed += _f9Pressed = delegate
			{
				// Turning the HUD back on is always allowed. Turning it off depends on tutorial
				// availability; if that is refused, a failure sound plays and an info message is
				// shown instead.
				if (!displayGUIs)
				{
					displayGUIs = true;
				}
				else if (TutorialSettings.AvailabilityOf.This(Operation.s_hudDisplayToggle))
				{
					displayGUIs = false;
				}
				else
				{
					GUISoundManager.GetSingleton().PlayFailure();
					InfoStore.Add(_locFile.Get("Info_DisabledInThisTutorial", "Disabling of the HUD has been disabled in this tutorial"));
				}
			};
		}

		protected override void TearDown()
		{
			base.TearDown();
			KeyPressEvents._F9.KeyPressed -= _f9Pressed;
			_singleton = null;
		}

		private static GuiDisplayer _singleton;
		
		/// <summary>
		/// Pops only guis marked QGui, and returns false when nothing is active.
		/// </summary>
		public bool CloseAllQGUIs()
		{
			var result = false;
			if (_guiStore.UisOfActiveStackLevel.Count > 0)
			{
				result = _guiStore.PopSelected(g => g.GuiSettings.QGui);
			}
			return result;
		}

		public static GuiDisplayer GetSingleton() => _singleton ?? (_singleton = new GuiDisplayer());

		public static IGuiDisplayerInternal GetInternal() => GetSingleton();

		public bool IsAnythingFocusedOn(object subject)
		{
			return ActiveGuis.Any(t => t.IsThisYourSubject(subject));
		}

		/// <summary>
		/// Rects are gathered from every active gui in order, laid out by count, inset by 5 on each
		/// side, then handed back in the same flattened order. This relies on GetRects returning
		/// the same number of rects on both calls. Example: with 3 rects, the first two stack on
		/// the left and the third fills the right; 10,10,630,780 becomes 15,15,620,770 after the
		/// inset.
		/// </summary>
		public void EvenOutUisAcrossTheScreen()
		{
			var guis = ActiveGuis;
			var allRects = guis.SelectMany(t => t.GetRects()).ToList();

			var count = allRects.Count;
			var rectIndex = 0;
			var layout = new Rect[count];

			if (count == 1)
			{
				layout[0] = new Rect(10f, 10f, 1260f, 780f);
			}
			else if (count == 2)
			{
				layout[0] = new Rect(10f, 10f, 630f, 780f);
				layout[1] = new Rect(640f, 10f, 630f, 780f);
			}
			else if (count == 3)
			{
				layout[0] = new Rect(10f, 10f, 630f, 390f);
				layout[1] = new Rect(10f, 400f, 630f, 390f);
				layout[2] = new Rect(640f, 10f, 630f, 780f);
			}
			else if (count == 4)
			{
				layout[0] = new Rect(10f, 10f, 630f, 390f);
				layout[1] = new Rect(10f, 400f, 630f, 390f);
				layout[2] = new Rect(640f, 10f, 630f, 390f);
				layout[3] = new Rect(640f, 400f, 630f, 390f);
			}
			else if (count > 4)
			{
				// Example for 5 rects: columns = ceil(sqrt 5) = 3 and rows = ceil(5/3) = 2. Index
				// 4 lands at x = 10 + 1*420 = 430, y = 10 + 1*390 = 400, with size 420 by 390.
				var columns = Mathf.CeilToInt(Mathf.Sqrt(count));
				var rows = Mathf.CeilToInt(count / (float)columns);
				for (var i = 0; i < count; i++)
				{
					layout[i] = new Rect(10f + i % columns * 1260f / columns, 10f + i / columns * 780f / rows, 1260f / columns, 780f / rows);
				}
			}
			for (var i = 0; i < layout.Length; i++)
			{
				layout[i] = new Rect(layout[i].x + 5f, layout[i].y + 5f, layout[i].width - 10f, layout[i].height - 10f);
			}

			for (var i = 0; i < guis.Count; i++)
			{
				var guiRects = guis[i].GetRects();
				for (var j = 0; j < guiRects.Count; j++)
				{
					guiRects[j] = layout[rectIndex++];
				}

				guis[i].SetRects(guiRects);
			}
		}

		public bool CanIDisplayElaborateOverlays()
		{
			if (_guiStore.UisOfActiveStackLevel.Count == 0)
			{
				return true;
			}

			if (_guiStore.UisOfActiveStackLevel.All(t => t.GuiSettings.AllowElaborateOverlays))
			{
				return true;
			}

			return false;
		}

		public bool IsGUIAvoidingNavBar()
		{
			if (_guiStore.UisOfActiveStackLevel.Count == 0)
			{
				return false;
			}

			return _guiStore.UisOfActiveStackLevel.Any(t => !t.GuiSettings.DisplayNavBar);
		}

		public bool IsGUIWantingWeakWaterAlpha()
		{
			return false;
		}

		public bool IsGUIWantingVehicleControls()
		{
			if (_guiStore.UisOfActiveStackLevel.Count == 0)
			{
				return false;
			}

			return _guiStore.UisOfActiveStackLevel.Any(t => t.GuiSettings.DisplayVehicleControls);
		}

		public bool IsChatAllowed()
		{
			if (_guiStore.UisOfActiveStackLevel.Count == 0)
			{
				return true;
			}

			return _guiStore.UisOfActiveStackLevel.All(t => t.GuiSettings.AllowChat);
		}
		
		/// <summary>
		/// Unlike the neighbouring queries, this returns true when nothing is active; otherwise it
		/// is true if any active gui disallows sidebars.
		/// </summary>
		public bool IsGUIAvoidingOverlay()
		{
			if (_guiStore.UisOfActiveStackLevel.Count == 0)
			{
				return true;
			}

			return _guiStore.UisOfActiveStackLevel.Any(t => !t.GuiSettings.AllowSidebars);
		}
		
		public override void LateUpdate()
		{
			
			base.LateUpdate();
			
			// Passes true while any UI blocks play, the inverse of NotInUi.
			Core.Constants.Get.UserInput.SetUiDisplayerState( !NotInUi );
			
			AutoConfigure();
		}


		public void AutoConfigure()
		{
			var module = ProfileManager.Instance.GetModule<MUi>();

			// Console styles are refreshed only when Configure reports a change, not every frame.
			if (_configure.Configure(module.AutoConfigureType, module.UiOverrides))
				ConsoleStyles.Instance.PlayerPrefChanged(false, true);
		}

		public bool IsAnyGUIStoppingMouseControls() => _guiStore.UisOfActiveStackLevel.Any(t => t.GuiSettings.DisallowMouseControl);
	}
}
