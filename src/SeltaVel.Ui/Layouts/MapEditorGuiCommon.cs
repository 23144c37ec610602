/*
 * Immediate-mode Unity GUI helpers for the map editor. Each one draws a row or control using
 * styles from R_Ui.SO_MapEditor and reports what the user did in that same call, either as a
 * return value or through a callback, so it must be called from the GUI pass every frame. Most
 * helpers tag their controls with a plain string in GUIContent's tooltip slot. After drawing, they
 * compare GUI.tooltip with that string and, on a match, hand a ToolTip to TipDisplayer. Clicks
 * play a beep through GUISoundManager, and any tint set on GUI.color or GUI.backgroundColor is
 * reset to white before the method returns.
 */
using System;
using SeltaVel.Core;
using SeltaVel.Core.Faults;
using SeltaVel.Core.Help;
using static SeltaVel.Core.Help.Strings;
using SeltaVel.Core.Id;
using SeltaVel.Core.Logger;
using SeltaVel.Core.Serialisation.Parameters;
using SeltaVel.Core.Serialisation.Parameters.Prototypes;
using SeltaVel.Core.Types;
using SeltaVel.Core.UiSounds;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Resources;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Layouts
{
	public static class MapEditorGuiCommon
	{
		/// <summary>
		/// Draws a read-only row with the faction and object numbers. The row and all four boxes
		/// share the key faction + " " + objectId, so for faction 3 and object 17 the key is "3
		/// 17", and hovering anywhere on the row shows tipText.
		/// </summary>
		public static void DisplayFactionObjectId(int faction, int objectId, string name)
		{
			string contentTooltip = faction + " " + objectId;
			string tipText;
			// A null name falls back to a fixed marker text in place of a faction name.
			if (name != null)
			{
				tipText = name + " object Id " + objectId;
			}
			else
			{
				tipText = "faction unknown(!!) object Id " + objectId;
			}
			GUILayout.BeginHorizontal(new GUIContent("", contentTooltip), R_Ui.SO_MapEditor.Get().STYLE_AttributeBoarder, new GUILayoutOption[0]);
			GUILayout.Box(new GUIContent("Faction Id", contentTooltip), R_Ui.SO_MapEditor.Get().STYLE_AttributeDisplay, new GUILayoutOption[0]);
			GUILayout.FlexibleSpace();
			GUILayout.Box(new GUIContent(faction.ToString("0"), contentTooltip), R_Ui.SO_MapEditor.Get().STYLE_AttributeDisplay, new GUILayoutOption[0]);
			GUILayout.FlexibleSpace();
			GUILayout.Box(new GUIContent("Object Id", contentTooltip), R_Ui.SO_MapEditor.Get().STYLE_AttributeDisplay, new GUILayoutOption[0]);
			GUILayout.FlexibleSpace();
			GUILayout.Box(new GUIContent(objectId.ToString("0"), contentTooltip), R_Ui.SO_MapEditor.Get().STYLE_AttributeDisplay, new GUILayoutOption[0]);
			GUILayout.EndHorizontal();
			// GUI.tooltip holds the tooltip string of the hovered control, so this matches while
			// the mouse is on one of this row's controls.
			if (GUI.tooltip == contentTooltip)
			{
				TipDisplayer.Instance.SetTip(new ToolTip(tipText, 200f));
			}
		}

		/// <summary>
		/// Lists each error in its own row, with a Fix button only where FixExists, and runs the
		/// fix in the same call as the click. An empty list shows a single localised label instead.
		/// </summary>
		public static void DisplayErrorMessagesAndFixes(ErrorReturnHolder errorHolder)
		{
			if (errorHolder.Errors.Count == 0)
			{
				GUILayout.Label(MapEditorGuiCommon._locFile.Get("Label_NoErrorsFound", "No errors found!", true), new GUILayoutOption[0]);
			}
			foreach (ErrorReturn errorReturn in errorHolder.Errors)
			{
				GUILayout.BeginHorizontal(new GUILayoutOption[0]);
				GUILayout.Box(errorReturn.Description, new GUILayoutOption[0]);
				GUILayout.FlexibleSpace();
				// Because && short-circuits, NewButton is evaluated only when FixExists is true,
				// so no button is drawn for errors without a fix.
				if (errorReturn.FixExists && MapEditorGuiCommon.NewButton(MapEditorGuiCommon._locFile.Get("Button_Fix", "Fix!", true), new ToolTip(errorReturn.FixDescription, 200f)))
				{
					errorReturn.Fix();
				}
				GUILayout.EndHorizontal();
			}
		}

		/// <summary>
		/// Opens a GUILayout area with the panel style; the caller has to close it with
		/// GUILayout.EndArea.
		/// </summary>
		public static void BeginPanel(Rect r, GUIContent content)
		{
			GUILayout.BeginArea(r, content, R_Ui.SO_MapEditor.Get().STYLE_Panel);
		}

		/// <summary>
		/// Draws a row for a ComponentId: the name, its text, then optional copy, paste and delete
		/// buttons. The name box uses the Guid text as its tooltip key, and the row's own toolTip
		/// is shown at the end when that key is hovered.
		/// </summary>
		public static void GuidDisplayer(string name, ComponentId component, bool displayCopyButton, Action<ComponentId> fnOnPaste, ToolTip toolTip, Action fnOnDelete)
		{
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			GUILayout.Box(new GUIContent(name, component.Guid.ToString()), R_Ui.SO_MapEditor.Get().STYLE_AttributeDisplay, new GUILayoutOption[0]);
			GUILayout.Box(component.ToString(), R_Ui.SO_MapEditor.Get().STYLE_AttributeDisplay, new GUILayoutOption[0]);
			// Copying is offered only for a valid component. It stores the id in Aux.CopiedGuid
			// for later paste rows and puts the Guid text on the system clipboard.
			if (displayCopyButton && component.IsValid)
			{
				if (GUILayout.Button(new GUIContent("", "copy"), R_Ui.SO_MapEditor.Get().STYLE_Copy, new GUILayoutOption[0]))
				{
					GUISoundManager.GetSingleton().PlayBeep();
					Aux.CopiedGuid = component;
					Aux.CopyToClipboard(component.Guid.ToString());
				}
				if (GUI.tooltip == "copy")
				{
					TipDisplayer.Instance.SetTip(MapEditorGuiCommon._locFile.Get("Tip_CopyThisGuid", "Copy this GUID to the clipboard for pasting elsewhere.", true));
				}
			}
			// The paste button appears only when the caller supplies a handler.
			if (fnOnPaste != null)
			{
				// With nothing valid copied, a grey paste button is drawn and its click result is
				// discarded, so it only carries the explanatory tip.
				if (Aux.CopiedGuid == null || !Aux.CopiedGuid.IsValid)
				{
					GUI.backgroundColor = Color.gray;
					GUILayout.Button(new GUIContent("", "pastecant"), R_Ui.SO_MapEditor.Get().STYLE_Paste, new GUILayoutOption[0]);
					GUI.backgroundColor = Color.white;
					if (GUI.tooltip == "pastecant")
					{
						TipDisplayer.Instance.SetTip(MapEditorGuiCommon._locFile.Get("Tip_PasteAGuidIn", "Cant paste a GUID in here as we don't have one in the clipboard", true));
					}
				}
				else
				{
					if (GUILayout.Button(new GUIContent("", "paste"), R_Ui.SO_MapEditor.Get().STYLE_Paste, new GUILayoutOption[0]))
					{
						// The handler receives whatever Aux.CopiedGuid holds at click time.
						fnOnPaste(Aux.CopiedGuid);
						GUISoundManager.GetSingleton().PlayBeep();
					}
					if (GUI.tooltip == "paste")
					{
						TipDisplayer.Instance.SetTip(MapEditorGuiCommon._locFile.Get("Tip_CurrentClipboardGuidIn", "Paste the current clipboard GUID in here", true));
					}
				}
			}
			// Delete is shown only when a handler is passed; the beep plays after the handler
			// returns.
			if (fnOnDelete != null)
			{
				if (GUILayout.Button(new GUIContent("", "delete"), R_Ui.SO_MapEditor.Get().STYLE_Delete, new GUILayoutOption[0]))
				{
					fnOnDelete();
					GUISoundManager.GetSingleton().PlayBeep();
				}
				if (GUI.tooltip == "delete")
				{
					TipDisplayer.Instance.SetTip(MapEditorGuiCommon._locFile.Get("Tip_ReferenceCompletely", "Remove the reference completely.", true));
				}
			}
			GUILayout.EndHorizontal();
			if (GUI.tooltip == component.Guid.ToString())
			{
				TipDisplayer.Instance.SetTip(toolTip);
			}
		}

		/// <summary>
		/// Same layout as the ComponentId overload but for a raw Guid. It uses the separate
		/// Aux.CopiedGuid_Guid slot, so values copied here can't be pasted into ComponentId rows,
		/// or the reverse.
		/// </summary>
		public static void GuidDisplayer(string name, Guid guid, bool displayCopyButton, Action<Guid> fnOnPaste, ToolTip toolTip, Action fnOnDelete)
		{
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			GUILayout.Box(new GUIContent(name, guid.ToString()), R_Ui.SO_MapEditor.Get().STYLE_AttributeDisplay, new GUILayoutOption[0]);
			GUILayout.Box(guid.ToString(), R_Ui.SO_MapEditor.Get().STYLE_AttributeDisplay, new GUILayoutOption[0]);
			// Unlike the ComponentId overload, copying here isn't gated on a validity check.
			if (displayCopyButton)
			{
				if (GUILayout.Button(new GUIContent("", "copy"), R_Ui.SO_MapEditor.Get().STYLE_Copy, new GUILayoutOption[0]))
				{
					GUISoundManager.GetSingleton().PlayBeep();
					Aux.CopiedGuid_Guid = guid;
					Aux.CopyToClipboard(guid.ToString());
				}
				if (GUI.tooltip == "copy")
				{
					TipDisplayer.Instance.SetTip(MapEditorGuiCommon._locFile.Get("Tip_CopyThisGuid", "Copy this GUID to the clipboard for pasting elsewhere.", true));
				}
			}
			if (fnOnPaste != null)
			{
				// Paste stays disabled while the stored Guid equals Guid.Empty.
				if (Aux.CopiedGuid_Guid == Guid.Empty)
				{
					GUI.backgroundColor = Color.gray;
					GUILayout.Button(new GUIContent("", "pastecant"), R_Ui.SO_MapEditor.Get().STYLE_Paste, new GUILayoutOption[0]);
					GUI.backgroundColor = Color.white;
					if (GUI.tooltip == "pastecant")
					{
						TipDisplayer.Instance.SetTip(MapEditorGuiCommon._locFile.Get("Tip_PasteAGuidIn", "Cant paste a GUID in here as we don't have one in the clipboard", true));
					}
				}
				else
				{
					if (GUILayout.Button(new GUIContent("", "paste"), R_Ui.SO_MapEditor.Get().STYLE_Paste, new GUILayoutOption[0]))
					{
						fnOnPaste(Aux.CopiedGuid_Guid);
						GUISoundManager.GetSingleton().PlayBeep();
					}
					if (GUI.tooltip == "paste")
					{
						TipDisplayer.Instance.SetTip(MapEditorGuiCommon._locFile.Get("Tip_CurrentClipboardGuidIn", "Paste the current clipboard GUID in here", true));
					}
				}
			}
			if (fnOnDelete != null)
			{
				if (GUILayout.Button(new GUIContent("", "delete"), R_Ui.SO_MapEditor.Get().STYLE_Delete, new GUILayoutOption[0]))
				{
					fnOnDelete();
					GUISoundManager.GetSingleton().PlayBeep();
				}
				if (GUI.tooltip == "delete")
				{
					TipDisplayer.Instance.SetTip(MapEditorGuiCommon._locFile.Get("Tip_MakeANewOne", "Remove the guid completely (or make a new one so that it has no matches).", true));
				}
			}
			GUILayout.EndHorizontal();
			if (GUI.tooltip == guid.ToString())
			{
				TipDisplayer.Instance.SetTip(toolTip);
			}
		}

		/// <summary>
		/// A header label that doubles as its own tooltip key; a null TT means no tip is shown.
		/// </summary>
		public static void DisplayHeader(string header, ToolTip TT)
		{
			GUILayout.Label(new GUIContent(header, header), R_Ui.SO_MapEditor.Get().STYLE_HeadingBeforeInputBox, new GUILayoutOption[0]);
			if (GUI.tooltip == header && TT != null)
			{
				TipDisplayer.Instance.SetTip(TT);
			}
		}

		/// <summary>
		/// Shows val in a text field and returns fnCleanVal applied to the parsed text on every
		/// frame, whether or not the text changed. Because the field is redrawn from val, the
		/// caller must store the returned value for typed text to stay. Whatever fnCleanVal returns
		/// for unparsable text is what the field shows next frame.
		/// </summary>
		public static int EditAttribute(string attributeName, int val, Func<StringToNumConversion, int> fnCleanVal, ToolTip TT = null)
		{
			GUILayout.BeginHorizontal(new GUIContent("", attributeName), R_Ui.SO_MapEditor.Get().STYLE_AttributeBoarder, new GUILayoutOption[0]);
			GUILayout.Box(new GUIContent(attributeName, attributeName), R_Ui.SO_MapEditor.Get().STYLE_AttributeDisplay, new GUILayoutOption[0]);
			GUILayout.FlexibleSpace();
			string enteredText = GUILayout.TextField(val.ToString(), R_Ui.SO_MapEditor.Get().STYLE_AttributeEditable, new GUILayoutOption[]
			{
				GUILayout.MinWidth(60f)
			});
			GUILayout.EndHorizontal();
			// The false argument is the same flag that EditAttributePlusMinus passes as
			// allowInfinity.
			StringToNumConversion conversion = enteredText.StringToNumber(false);
			if (TT != null && GUI.tooltip == attributeName)
			{
				TipDisplayer.Instance.SetTip(TT);
			}
			return fnCleanVal(conversion);
		}

		/// <summary>
		/// The float twin of the int overload, with the same flow: a text field built from val,
		/// then a parse, then fnCleanVal decides the result.
		/// </summary>
		public static float EditAttribute(string attributeName, float val, Func<StringToNumConversion, float> fnCleanVal, ToolTip TT = null)
		{
			GUILayout.BeginHorizontal(new GUIContent("", attributeName), R_Ui.SO_MapEditor.Get().STYLE_AttributeBoarder, new GUILayoutOption[0]);
			GUILayout.Box(new GUIContent(attributeName, attributeName), R_Ui.SO_MapEditor.Get().STYLE_AttributeDisplay, new GUILayoutOption[0]);
			GUILayout.FlexibleSpace();
			string enteredText = GUILayout.TextField(val.ToString(), R_Ui.SO_MapEditor.Get().STYLE_AttributeEditable, new GUILayoutOption[]
			{
				GUILayout.MinWidth(60f)
			});
			GUILayout.EndHorizontal();
			StringToNumConversion conversion = enteredText.StringToNumber(false);
			if (TT != null && GUI.tooltip == attributeName)
			{
				TipDisplayer.Instance.SetTip(TT);
			}
			return fnCleanVal(conversion);
		}

		/// <summary>
		/// Draws a text field plus decrement and increment buttons, and passes the result to
		/// ChangeFn instead of returning it. The typed value is cleaned and clamped first, and each
		/// step button is active only if clamping the stepped value changes it. For example, with
		/// val 0, ClampFn limiting to [0, 10] and subFn x - 1, the decrement is Clamp(-1) = 0,
		/// equal to newVal, so the minus button is greyed.
		/// </summary>
		public static void EditAttributePlusMinus(string attributeName, float val, int decimalPlaces, Func<float, float> subFn, Func<float, float> addFn, Func<StringToNumConversion, float> fnCleanVal, Func<float, float> ClampFn, Action<float> ChangeFn, ToolTip TT = null, bool allowInfinity = false)
		{
			GUILayout.BeginHorizontal(new GUIContent("", attributeName), R_Ui.SO_MapEditor.Get().STYLE_AttributeBoarder, new GUILayoutOption[0]);
			GUILayout.Box(new GUIContent(attributeName, attributeName), R_Ui.SO_MapEditor.Get().STYLE_AttributeDisplay, new GUILayoutOption[0]);
			GUILayout.FlexibleSpace();
			string enteredText = GUILayout.TextField(val.GetStringWithPrecision(decimalPlaces), R_Ui.SO_MapEditor.Get().STYLE_AttributeEditable, new GUILayoutOption[]
			{
				GUILayout.MinWidth(60f)
			});
			// The row stays open here because the step buttons still have to go into it.
			StringToNumConversion conversion = enteredText.StringToNumber(allowInfinity);
			if (TT != null && GUI.tooltip == attributeName)
			{
				TipDisplayer.Instance.SetTip(TT);
			}
			float newVal = fnCleanVal(conversion);
			newVal = ClampFn(newVal);
			// The comparisons use exact float equality, so a step that clamps back to the same
			// value counts as no step.
			float decremented = ClampFn(subFn(newVal));
			if (decremented != newVal)
			{
				if (GUILayout.Button("", R_Ui.SO_MapEditor.Get().STYLE_Decrement, new GUILayoutOption[0]))
				{
					GUISoundManager.GetSingleton().PlayBeep();
					newVal = decremented;
				}
			}
			else
			{
				// The grey button's click result is ignored; it only keeps the row layout the same
				// in both states.
				GUI.backgroundColor = Color.gray;
				GUILayout.Button("", R_Ui.SO_MapEditor.Get().STYLE_Decrement, new GUILayoutOption[0]);
				GUI.backgroundColor = Color.white;
			}
			// The increment is computed from newVal after any decrement click, so both limits are
			// judged against this frame's value.
			float incremented = ClampFn(addFn(newVal));
			if (incremented != newVal)
			{
				if (GUILayout.Button("", R_Ui.SO_MapEditor.Get().STYLE_Increment, new GUILayoutOption[0]))
				{
					GUISoundManager.GetSingleton().PlayBeep();
					newVal = incremented;
				}
			}
			else
			{
				GUI.backgroundColor = Color.gray;
				GUILayout.Button("", R_Ui.SO_MapEditor.Get().STYLE_Increment, new GUILayoutOption[0]);
				GUI.backgroundColor = Color.white;
			}
			GUILayout.EndHorizontal();
			// ChangeFn is called only when the value differs from val, so callers can treat each
			// call as a real edit.
			if (val != newVal)
			{
				ChangeFn(newVal);
			}
		}

		/// <summary>
		/// A read-only row that shows val through ToString, with attributeName as the tooltip key
		/// for the whole row.
		/// </summary>
		public static void DisplayAttribute(string attributeName, object val, ToolTip TT)
		{
			GUILayout.BeginHorizontal(new GUIContent("", attributeName), R_Ui.SO_MapEditor.Get().STYLE_AttributeBoarder, new GUILayoutOption[0]);
			GUILayout.Box(new GUIContent(attributeName, attributeName), R_Ui.SO_MapEditor.Get().STYLE_AttributeDisplay, new GUILayoutOption[0]);
			GUILayout.FlexibleSpace();
			GUILayout.Box(new GUIContent(val.ToString(), attributeName), R_Ui.SO_MapEditor.Get().STYLE_AttributeDisplay, new GUILayoutOption[0]);
			GUILayout.EndHorizontal();
			if (GUI.tooltip == attributeName)
			{
				TipDisplayer.Instance.SetTip(TT);
			}
		}

		/// <summary>
		/// The string overload shows the text as passed, without calling ToString.
		/// </summary>
		public static void DisplayAttribute(string attributeName, string val, ToolTip TT)
		{
			GUILayout.BeginHorizontal(new GUIContent("", attributeName), R_Ui.SO_MapEditor.Get().STYLE_AttributeBoarder, new GUILayoutOption[0]);
			GUILayout.Box(new GUIContent(attributeName, attributeName), R_Ui.SO_MapEditor.Get().STYLE_AttributeDisplay, new GUILayoutOption[0]);
			GUILayout.FlexibleSpace();
			GUILayout.Box(new GUIContent(val, attributeName), R_Ui.SO_MapEditor.Get().STYLE_AttributeDisplay, new GUILayoutOption[0]);
			GUILayout.EndHorizontal();
			if (GUI.tooltip == attributeName)
			{
				TipDisplayer.Instance.SetTip(TT);
			}
		}

		/// <summary>
		/// A read-only row for a numeric id, keyed by name.
		/// </summary>
		public static void DisplayObjectId(string name, int id, ToolTip TT)
		{
			string contentTooltip = name;
			GUILayout.BeginHorizontal(new GUIContent("", contentTooltip), R_Ui.SO_MapEditor.Get().STYLE_AttributeBoarder, new GUILayoutOption[0]);
			GUILayout.Box(new GUIContent(name, contentTooltip), R_Ui.SO_MapEditor.Get().STYLE_AttributeDisplay, new GUILayoutOption[0]);
			GUILayout.FlexibleSpace();
			GUILayout.Box(new GUIContent(id.ToString("0"), contentTooltip), R_Ui.SO_MapEditor.Get().STYLE_AttributeDisplay, new GUILayoutOption[0]);
			GUILayout.EndHorizontal();
			if (GUI.tooltip == contentTooltip)
			{
				TipDisplayer.Instance.SetTip(TT);
			}
		}

		/// <summary>
		/// Returns true on the frame the button is clicked, after a beep. The tip is checked only
		/// when the button isn't clicked, because a click returns early. Uses the default skin
		/// without letting the height expand.
		/// </summary>
		public static bool Button(string name, ToolTip TT)
		{
			if (GUILayout.Button(new GUIContent(name, name), new GUILayoutOption[]
			{
				GUILayout.ExpandHeight(false)
			}))
			{
				GUISoundManager.GetSingleton().PlayBeep();
				return true;
			}
			if (GUI.tooltip == name)
			{
				TipDisplayer.Instance.SetTip(TT);
			}
			return false;
		}

		/// <summary>
		/// Same flow as Button, with the delete style.
		/// </summary>
		public static bool DeleteButton(string name, ToolTip TT)
		{
			if (GUILayout.Button(new GUIContent(name, name), R_Ui.SO_MapEditor.Get().STYLE_DeleteButton, new GUILayoutOption[0]))
			{
				GUISoundManager.GetSingleton().PlayBeep();
				return true;
			}
			if (GUI.tooltip == name)
			{
				TipDisplayer.Instance.SetTip(TT);
			}
			return false;
		}

		/// <summary>
		/// Same flow as Button, with the new-item style; the Fix buttons above also go through
		/// here.
		/// </summary>
		public static bool NewButton(string name, ToolTip TT)
		{
			if (GUILayout.Button(new GUIContent(name, name), R_Ui.SO_MapEditor.Get().STYLE_NewButton, new GUILayoutOption[0]))
			{
				GUISoundManager.GetSingleton().PlayBeep();
				return true;
			}
			if (GUI.tooltip == name)
			{
				TipDisplayer.Instance.SetTip(TT);
			}
			return false;
		}

		/// <summary>
		/// Same flow as Button, with the standard style.
		/// </summary>
		public static bool StandardButton(string name, ToolTip TT)
		{
			if (GUILayout.Button(new GUIContent(name, name), R_Ui.SO_MapEditor.Get().STYLE_StandardButton, new GUILayoutOption[0]))
			{
				GUISoundManager.GetSingleton().PlayBeep();
				return true;
			}
			if (GUI.tooltip == name)
			{
				TipDisplayer.Instance.SetTip(TT);
			}
			return false;
		}

		/// <summary>
		/// A selection button. When selected is true it uses the selected style and ignores error
		/// and disabled. Otherwise error tints red, taking precedence over the disabled grey.
		/// Disabled only changes the tint, so the button still returns true when clicked.
		/// </summary>
		public static bool ObjectForSelection(string name, ToolTip TT, bool selected, bool disabled = false, bool error = false)
		{
			bool result = false;
			if (!selected)
			{
				if (error)
				{
					GUI.color = Color.red;
					if (GUILayout.Button(new GUIContent(name, name), R_Ui.SO_MapEditor.Get().STYLE_ObjectSelectButton, new GUILayoutOption[0]))
					{
						result = true;
						GUISoundManager.GetSingleton().PlayBeep();
					}
					GUI.color = Color.white;
				}
				else if (disabled)
				{
					GUI.color = Color.gray;
					if (GUILayout.Button(new GUIContent(name, name), R_Ui.SO_MapEditor.Get().STYLE_ObjectSelectButton, new GUILayoutOption[0]))
					{
						result = true;
						GUISoundManager.GetSingleton().PlayBeep();
					}
					GUI.color = Color.white;
				}
				else if (GUILayout.Button(new GUIContent(name, name), R_Ui.SO_MapEditor.Get().STYLE_ObjectSelectButton, new GUILayoutOption[0]))
				{
					result = true;
					GUISoundManager.GetSingleton().PlayBeep();
				}
			}
			else if (GUILayout.Button(new GUIContent(name, name), R_Ui.SO_MapEditor.Get().STYLE_ObjectSelectButtonSelected, new GUILayoutOption[0]))
			{
				result = true;
				GUISoundManager.GetSingleton().PlayBeep();
			}
			if (GUI.tooltip == name)
			{
				TipDisplayer.Instance.SetTip(TT);
			}
			return result;
		}

		/// <summary>
		/// Like ObjectForSelection, but with only the selected state.
		/// </summary>
		public static bool InstanceForSelection(string name, ToolTip TT, bool selected)
		{
			bool result = false;
			if (!selected)
			{
				if (GUILayout.Button(new GUIContent(name, name), R_Ui.SO_MapEditor.Get().STYLE_ObjectSelectButton, new GUILayoutOption[0]))
				{
					result = true;
					GUISoundManager.GetSingleton().PlayBeep();
				}
			}
			else if (GUILayout.Button(new GUIContent(name, name), R_Ui.SO_MapEditor.Get().STYLE_ObjectSelectButtonSelected, new GUILayoutOption[0]))
			{
				result = true;
				GUISoundManager.GetSingleton().PlayBeep();
			}
			if (GUI.tooltip == name)
			{
				TipDisplayer.Instance.SetTip(TT);
			}
			return result;
		}

		/// <summary>
		/// A button filled with color and labelled in its complement; for example, color (0.2, 0.8,
		/// 1, 1) gives text (0.8, 0.2, 0, 1). When selected is true it switches to the selected
		/// style.
		/// </summary>
		public static bool ColorEditButton(string name, ToolTip tooltip, Color color, bool selected = false, params GUILayoutOption[] options)
		{
			GUI.backgroundColor = color;
			GUIStyle style = R_Ui.SO_MapEditor.Get().STYLE_ColorBox;
			if (selected)
			{
				style = R_Ui.SO_MapEditor.Get().STYLE_ColorBoxSelected;
			}
			Color textColor = Color.white - color;
			// The subtraction also applies to alpha, giving 0 for an opaque color, so alpha is
			// reset to keep the text visible.
			textColor.a = 1f;
			// The style object is shared from the style asset, so its text color is written here
			// and set back to white below for its other users.
			style.normal.textColor = textColor;
			bool result = false;
			if (GUILayout.Button(new GUIContent(name, name), style, options))
			{
				result = true;
				GUISoundManager.GetSingleton().PlayBeep();
			}
			if (GUI.tooltip == name)
			{
				TipDisplayer.Instance.SetTip(tooltip);
			}
			GUI.backgroundColor = Color.white;
			style.normal.textColor = Color.white;
			return result;
		}

		/// <summary>
		/// A one-line text editor. Null input is shown as an empty field, and the caller has to
		/// store the returned, possibly edited, text.
		/// </summary>
		public static string StringEditor(string name, string stringToEdit, ToolTip tooltip)
		{
			if (string.IsNullOrEmpty(stringToEdit))
			{
				stringToEdit = "";
			}
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			GUILayout.Box(new GUIContent(name, name), R_Ui.SO_MapEditor.Get().STYLE_AttributeDisplay, new GUILayoutOption[0]);
			stringToEdit = GUILayout.TextField(stringToEdit, R_Ui.SO_MapEditor.Get().STYLE_AttributeEditable, new GUILayoutOption[0]);
			GUILayout.EndHorizontal();
			if (GUI.tooltip == name)
			{
				TipDisplayer.Instance.SetTip(tooltip);
			}
			return stringToEdit;
		}

		/// <summary>
		/// Wraps a plain string in a ToolTip with the 200 width used elsewhere in this class.
		/// </summary>
		public static bool BoolEditor(string name, bool value, string tooltip)
		{
			return MapEditorGuiCommon.BoolEditor(name, value, new ToolTip(tooltip, 200f));
		}

		/// <summary>
		/// A toggle row that returns the new state; the beep plays only on the frame the value
		/// flips.
		/// </summary>
		public static bool BoolEditor(string name, bool value, ToolTip tooltip)
		{
			bool originalValue = value;
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			GUILayout.Box(new GUIContent(name, name), R_Ui.SO_MapEditor.Get().STYLE_AttributeDisplay, new GUILayoutOption[0]);
			value = GUILayout.Toggle(value, "", new GUILayoutOption[0]);
			GUILayout.EndHorizontal();
			if (GUI.tooltip == name)
			{
				TipDisplayer.Instance.SetTip(tooltip);
			}
			if (value != originalValue)
			{
				GUISoundManager.GetSingleton().PlayBeep();
			}
			return value;
		}

		/// <summary>
		/// The localisation file for the labels and tips in this class. As a static field, it is
		/// set when the type initialises, before its first read.
		/// </summary>
		public static ILocFile _locFile = Loc.GetFile("UI_Layouts_MapEditorGuiCommon");
	}
}
