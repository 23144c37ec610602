/*
 * Drives the stacked GUI system from engine callbacks. The constructor subscribes Update,
 * FixedUpdate, LateUpdate, OnGUI, scene-change and localisation handlers to GameEvents, and
 * TearDown removes the same set. Guis live in a GuiStore, and only its active stack level is
 * updated, drawn and queried; ActivateUi and ActivateUiToggle decide how a gui enters that stack.
 * OnGUI draws in a fixed order: pause darkening, pop-ups, the active stack, opportunistic guis,
 * scrolling messages, plain Uis and tooltips. Hover state is kept in static counters that
 * CheckForToolTip sets to 2 and Update decrements once per frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SeltaVel.Core;
using SeltaVel.Core.Timing;
using SeltaVel.Core.Unity;
using SeltaVel.Core.Widgets;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Displayer.Event;
using SeltaVel.Ui.Displayer.Internal;
using SeltaVel.Ui.Displayer.Types;
using SeltaVel.Ui.Special.Darkening;
using SeltaVel.Ui.Special.InfoStore;
using SeltaVel.Ui.Special.PopUps;
using SeltaVel.Ui.Special.ScrollingMessages;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Displayer
{
	public abstract class GuiDisplayBase : IGuiDisplayerInternal
	{
		public List<IGui_GuiSystem> ActiveGuis => _guiStore.UisOfActiveStackLevel;

		protected readonly GuiStore _guiStore = new GuiStore();
		protected readonly OpportunisticStore _opportunisticStore = new OpportunisticStore();

		/// <summary>
		/// Drawn by OnGUI only while NotInUi holds, after the stacked and opportunistic guis.
		/// </summary>
		public List<IUi> Uis = new List<IUi>();
		/// <summary>
		/// Pruned at the start of every OnGUI of entries whose StillHasAValidSubject is false.
		/// StoreUi keeps it free of duplicates.
		/// </summary>
		public List<IGui_Game> StoredUis = new List<IGui_Game>();

		protected GuiDisplayBase()
		{
			// Ties TearDown to singleton teardown in the subsystem phase, so the event
			// subscriptions below are released there.
			TestTearDown.RegisterForSingletonTeardown(TeardownPhase.P2_Subsystems, TearDown);

			GameEvents.OnGui.RegWithEvent(OnGUI);
			GameEvents.LateUpdate.RegWithEvent(LateUpdate);

			GameEvents.UpdateEvent.RegWithEvent(Update);
			GameEvents.FixedUpdateEvent.RegWithEvent(FixedUpdate);

			GameEvents.SceneChange.RegWithEvent(PopOnSceneChange);
			GameEvents.LocalisationUpdated.RegWithEvent(RedrawAll);
		}

		public readonly UiEventWrapper EventWrapper = new UiEventWrapper();

		public void RedrawAll()
		{
			foreach (var t in ActiveGuis)
			{
				var consoleUi = t as IConsoleUi;
				consoleUi?.TriggerRebuild();
			}
		}

		/// <summary>
		/// A scene change empties the whole stack and every opportunistic gui.
		/// </summary>
		private void PopOnSceneChange()
		{
			_guiStore.PopAll();
			_opportunisticStore.RemoveAllOpportunisticGuis();
		}

		protected virtual void TearDown()
		{
			GameEvents.OnGui.UnregWithEvent(OnGUI);
			GameEvents.LateUpdate.UnregWithEvent(LateUpdate);
			
			GameEvents.UpdateEvent.UnregWithEvent(Update);
			GameEvents.FixedUpdateEvent.UnregWithEvent(FixedUpdate);
			
			GameEvents.SceneChange.UnregWithEvent(PopOnSceneChange);
			GameEvents.LocalisationUpdated.UnregWithEvent(RedrawAll);
		}

		/// <summary>
		/// A counter at 0 or below means no hover. CheckForToolTip sets it to 2 during OnGUI and
		/// each Update subtracts one, so a hover seen once still reads as active after the next
		/// Update (1) and ends after the second (0) unless it is seen again.
		/// </summary>
		public static MouseOverGuiElementStatus MouseOverGuiElement
		{
			get
			{
				if (_mouseOverGuiElement <= 0)
					return MouseOverGuiElementStatus.None;

				return _mouseOverGuiElementIsMarkerOrIcon > 0
					? MouseOverGuiElementStatus.MarkersAndIcons
					: MouseOverGuiElementStatus.MainSet;
			}
		}

		public static ITicker MouseWheelInUse = new Ticker_RealTime();
		public static int _mouseOverGuiElement = 0;
		public static int _mouseOverGuiElementIsMarkerOrIcon = 0;


		public void AddOpportunisticGui(IGui_GuiSystem gui) => _opportunisticStore.AddOpportunisticGui(gui);

		public void RemoveOpportunisticGui(IGui_GuiSystem gui) => _opportunisticStore.RemoveOpportunisticGui(gui);

		public bool IsAnyGUIShowing() => _guiStore.ActiveStackLevel != null;

		/// <summary>
		/// With Instance the same object is matched, and with Type any active gui of the same
		/// runtime type is matched. The first match is deactivated with Standard and false is
		/// returned. Otherwise the gui is activated and true is returned, even when a Standard
		/// activation declines.
		/// </summary>
		bool IGuiDisplayerInternal.ActivateUiToggle(IGui_GuiSystem gui, GuiActivateType activateType, GuiActivateToggleType toggleType)
		{
			if (toggleType == GuiActivateToggleType.Instance)
			{
				if (_guiStore.UisOfActiveStackLevel.Any(t => t == gui))
				{
					var guiabstractBase = _guiStore.UisOfActiveStackLevel.First(t => t == gui) as GuiAbstractBase;
					guiabstractBase.DeactivateGui(GuiDeactivateType.Standard);

					return false;
				}
			}
			else if (toggleType == GuiActivateToggleType.Type)
			{
				if (_guiStore.UisOfActiveStackLevel.Any(t => t.GetType() == gui.GetType()))
				{
					var guiabstractBase = _guiStore.UisOfActiveStackLevel.First(t => t.GetType() == gui.GetType()) as GuiAbstractBase;
					guiabstractBase.DeactivateGui(GuiDeactivateType.Standard);

					return false;
				}
			}

			((IGuiDisplayerInternal) this).ActivateUi(gui, activateType);

			return true;
		}

		/// <summary>
		/// Example for Standard: if an active gui has SwapSet 3 and the new gui also has SwapSet 3,
		/// the new gui replaces the level and true is returned. If the new gui has SwapSet 0,
		/// nothing happens and false is returned.
		/// </summary>
		bool IGuiDisplayerInternal.ActivateUi(IGui_GuiSystem gui, GuiActivateType type)
		{
			if (type == GuiActivateType.Standard)
			{
				var activated = false;

				if (_guiStore.ActiveStackLevel == null)
				{
					_guiStore.AddRequest(new UiStackLevel(gui), AddReplace.Replace);

					activated = true;
				}
				else if (_guiStore.UisOfActiveStackLevel.Any(t => t.GuiSettings.SwapSet == gui.GuiSettings.SwapSet) && gui.GuiSettings.SwapSet != 0)
				{
					_guiStore.AddRequest(new UiStackLevel(gui), AddReplace.Replace);

					activated = true;
				}

				return activated;
			}

			// Force empties the stack first, so the new gui becomes the only level whatever was
			// showing.
			if (type == GuiActivateType.Force)
			{
				if (_guiStore.UisOfActiveStackLevel.Count > 0)
				{
					_guiStore.PopAll();
				}

				_guiStore.AddRequest(new UiStackLevel(gui), AddReplace.Replace);

				return true;
			}

			// Stack pushes a new level above the current one. Add places the gui in the current
			// level, beside the guis already there.
			if (type == GuiActivateType.Stack)
			{
				_guiStore.AddRequest(new UiStackLevel(gui), AddReplace.Add);

				return true;
			}

			if (type == GuiActivateType.Add)
			{
				_guiStore.AddRequest(new UiStackLevel(gui), AddReplace.WithCurrent);

				return true;
			}

			throw new Exception("Unrecognised GuiActivationType");
		}

		bool IGuiDisplayerInternal.DeactivateUi(IGui_GuiSystem gui) => _guiStore.PopSelected(t => t == gui);

		// whether the gui is currently showing or not

		public bool IsShowing(IGui_GuiSystem gui) => _guiStore.UisOfActiveStackLevel.Contains(gui);

		// whether the gui is currently showing or anywhere in the stack

		public bool IsShowingOrInStack(IGui_GuiSystem gui) => _guiStore.AllUis.Contains(gui);

		public bool IsTypeShowing(Type theType) => _guiStore.UisOfActiveStackLevel.Any(t => t.GetType() == theType);
		public bool IsTypeShowingOrInStack(Type theType) => _guiStore.AllUis.Any(t => t.GetType() == theType);
		
		// clears all stored guis
		// returns true if it did something

		public bool CloseAllUis()
		{
			return _guiStore.PopAll();
		}

		public bool CloseTopLevelOfUis() => _guiStore.PopTop();

		/// <summary>
		/// Pop-up pause checks come first. A server only checks PausesMultiplayerPlay on the active
		/// level, and a client never pauses. Otherwise PausesPlay is checked across AllUis, so a
		/// gui lower in the stack can still pause the game.
		/// </summary>
		public bool IsGUITryingToPauseGame()
		{
			if (Core.Net.IsDisconnected && GuiPopUp.Instance.NeedsToPause())
			{
				return true;
			}
			if (Core.Net.IsServer && GuiPopUp.Instance.NeedsToPauseNetPlay())
			{
				return true;
			}
			if (_guiStore.UisOfActiveStackLevel.Count == 0)
			{
				return false;
			}
			if (Core.Net.IsServer)
			{
				return _guiStore.UisOfActiveStackLevel.Any(t => t.GuiSettings.PausesMultiplayerPlay);
			}
			if(Core.Net.IsClient)
			{
				return false;
			}
			return _guiStore.AllUis.Any(t => t.GuiSettings.PausesPlay);
		}

		public bool IsGUIAddingBlur()
		{
			if (ActiveGuis.Count > 0)
			{
				for (var index = 0; index < ActiveGuis.Count; ++index)
				{
					if (ActiveGuis[index].GuiSettings.ApplyBlur)
						return true;
				}

				return false;
			}

			return false;
		}

		public virtual void Update(ITimeStep dt)
		{
			// Decremented before anything else so that a hover reported in the last OnGUI survives
			// exactly as CheckForToolTip's value of 2 allows.
			--_mouseOverGuiElement;
			--_mouseOverGuiElementIsMarkerOrIcon;

			if (_guiStore.UisOfActiveStackLevel.Count > 0)
			{
				// Iterates over a copy because a gui's update can activate or deactivate guis and
				// change the active level.
				new List<IGui_GuiSystem>(_guiStore.UisOfActiveStackLevel).ForEach(t => t.UpdateWhenActive(dt));
			}

			GuiPopUp.Instance.Update();
		}

		public void FixedUpdate(ITimeStep dt)
		{
			if (_guiStore.UisOfActiveStackLevel.Count > 0)
			{
				new List<IGui_GuiSystem>(_guiStore.UisOfActiveStackLevel).ForEach(t => t.FixedUpdateWhenActive(dt));
			}
		}

		public virtual void LateUpdate()
		{
			TipDisplayer.Instance.tooltipOverride.CountDown();
			TipDisplayer.Instance.TipCameInProperly.CountDown();

			if (_guiStore.UisOfActiveStackLevel.Count > 0)
			{
				new List<IGui_GuiSystem>(_guiStore.UisOfActiveStackLevel).ForEach(t => t.LateUpdateWhenActive());
			}
		}

		/// <summary>
		/// True only when no pop-ups are queued and no active gui has RequiresPlayStop set.
		/// </summary>
		public bool NotInUi => GuiPopUp.Instance.PopUpQueueCount == 0 && (_guiStore.UisOfActiveStackLevel.Count == 0 || !_guiStore.UisOfActiveStackLevel.Any(t => t.GuiSettings.RequiresPlayStop));

		public EscapePressedResult EscapePressed()
		{
			// An open pop-up takes precedence over the stack. If it cannot be closed, a failure
			// sound plays and EscapeLocked is returned; otherwise ActionPerformed is returned
			// without touching the stack.
			if (GuiPopUp.Instance.InUse)
			{
				if (!GuiPopUp.Instance.CanClosePopUp())
				{
					Core.UiSounds.GUISoundManager.GetSingleton().PlayFailure();
					return EscapePressedResult.EscapeLocked;
				}
				return EscapePressedResult.ActionPerformed;
			}

			if (ActiveGuis.Count > 0)
			{
				// Every active gui receives the escape, not just one.
				new List<IGui_GuiSystem>(ActiveGuis).ForEach(t => t.EscapePressed());

				return EscapePressedResult.ActionPerformed;
			}

			return EscapePressedResult.NothingDone;
		}

		public void StoreUi(IGui_Game toStore)
		{
			if (!StoredUis.Contains(toStore))
			{
				StoredUis.Add(toStore);
			}
		}

		public virtual void OnGUI()
		{
			try
			{
				StoredUis.RemoveAll(t => !t.StillHasAValidSubject());
				
				EventWrapper.OnGui();
				
				// A true result skips all later drawing, including tooltips.
				if (PauseDarkeningGui.Instance.OnGui()) { return; }

				// While a pop-up draws, only the tooltip is drawn after it, on the unscaled
				// matrix.
				if (GuiPopUp.Instance.OnGui())
				{
					UiMatrix.Unscale();
					TipDisplayer.Instance.TooltipGUI();
					return;
				}

				GUI.skin = SeltaVel.Ui.Resources.R_Ui.MainStyle.Get();

				GUI.depth = UiDepths.Ui;

				if (_guiStore.UisOfActiveStackLevel.Count > 0)
				{
					var localActiveGuis = new List<IGui_GuiSystem>(_guiStore.UisOfActiveStackLevel);
					foreach (var guiSystem in localActiveGuis)
					{
						// The matrix is set for each gui, because the previous gui may have left
						// it scaled to 1280 by 800.
						if (guiSystem.GuiSettings.Use1280by800)
						{
							UiMatrix.Scale();
						}
						else
						{
							UiMatrix.Unscale();
						}

						guiSystem.OnGui();
					}
				}

				GUI.depth = UiDepths.UiOpportunistic;
				foreach (var gui in _opportunisticStore.OpportunisticGuis)
				{
					// Opportunistic guis appear over an active stack only if their settings allow
					// it.
					if (_guiStore.UisOfActiveStackLevel.Count == 0 || gui.GuiSettings.AllowThisOpportunisticUiWithOtherUis)
					{
						if (gui.GuiSettings.Use1280by800)
						{
							UiMatrix.Scale();
						}
						else
						{
							UiMatrix.Unscale();
						}

						gui.OnGui();
					}
				}
				if (displayGUIs)
				{
					ScrollingMessage.Instance.Display();
				}

				// Vector lines are skipped only while the pointer is over a main-set gui element;
				// a marker or icon hover still lets them draw.
				if (MouseOverGuiElement != MouseOverGuiElementStatus.MainSet)
				{
					SeltaVel.Core.Drawing.VectorLines.i.OnGuiEntry(TipDisplayer.Instance);
				}

				if (NotInUi)
				{
					UiMatrix.Unscale();
					
					Uis.ForEach(t => t.OnGui());
				}
				if (displayGUIs || IsAnyGUIShowing())
				{
					UiMatrix.Unscale();
					TipDisplayer.Instance.TooltipGUI();
				}

				CheckForToolTip();
			}
			catch (ArgumentException arg)
			{
				UiHelp.CatchUiErorrs(arg);
			}
		}
		

		/// <summary>
		/// Toggled by F9 in GuiDisplayer; it gates scrolling messages and the tooltip pass in
		/// OnGUI.
		/// </summary>
		public static bool displayGUIs = true;

		/// <summary>
		/// Any non-empty tooltip marks a hover over a gui element, and a tooltip starting with "zz"
		/// also marks it as a marker or icon. For example, "zzTarget" sets both counters to 2, so
		/// the status reads MarkersAndIcons.
		/// </summary>
		public static void CheckForToolTip()
		{
			if (GUI.tooltip == "")
				return;
			
			_mouseOverGuiElement = 2;

			if (GUI.tooltip.Length < 2)
				return;

			if (GUI.tooltip[0] == 'z' && GUI.tooltip[1] == 'z')
			{
				_mouseOverGuiElementIsMarkerOrIcon = 2;
			}
		}
	}
}
