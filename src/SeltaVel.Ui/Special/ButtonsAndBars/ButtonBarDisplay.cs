/*
 * Draws IMGUI icon buttons, and bars with a button on them, at world positions and fades them with
 * camera distance. Each method measures the distance from the camera to the point and stops beyond
 * fadeDone. It then works out an alpha, projects the point to the screen, and draws only when the
 * point is in front of the camera. Sizes and styles come from the settings object fetched once in
 * the constructor. A click plays a beep and returns true for that GUI pass, and hovering passes
 * the tip to TipDisplayer.
 */
using SeltaVel.Core;
using SeltaVel.Core.UiSounds;
using SeltaVel.Ui.Layouts;
using SeltaVel.Ui.Resources;
using SeltaVel.Ui.Tips;
using UnityEngine;
using Constants = SeltaVel.Core.Constants;

namespace SeltaVel.Ui.Special.ButtonsAndBars;

public class ButtonBarDisplay
{
	private SO_ButtonBar _settings;

	public ButtonBarDisplay()
	{
		_settings = R_Ui.SO_ButtonBar.Get();
	}

	public bool DisplayButton(Texture2D tex, Vector3 pos, ToolTip tip, Color onColor, string tipString, float fadeStart, float fadeDone)
	{
		float distance = Vector3.Distance(Constants.Get.CamData.Position, pos);
		if (distance > fadeDone)
		{
			return false;
		}
		float alpha = 1f;
		// Fades linearly between fadeStart and fadeDone: with fadeStart 50, fadeDone 100 and
		// distance 75, alpha is 1 - 25/50 = 0.5.
		if (!(distance < fadeStart))
		{
			alpha = 1f - (distance - fadeStart) / (fadeDone - fadeStart);
			onColor.a = alpha;
		}
		// The prefixed string is used both as the button's tooltip and in the GUI.tooltip check
		// below, so the two match on hover.
		tipString = "zz" + tipString;
		Vector2 screenPos = Constants.Get.CamData.CameraTransformer.GameToScreen(pos, out var worldPosIsInfrontOfTheCam);
		if (worldPosIsInfrontOfTheCam)
		{
			GUI.backgroundColor = new Color(1f, 1f, 1f, alpha);
			bool result = false;
			if (GUI.Button(new Rect(screenPos.x, screenPos.y, _settings.InteractionButtonSize, _settings.InteractionButtonSize), new GUIContent(tex, tipString), _settings.STYLE_InteractionButton))
			{
				GUISoundManager.GetSingleton().PlayBeep();
				result = true;
			}
			if (GUI.tooltip == tipString)
			{
				TipDisplayer.Instance.SetTip(tip);
			}
			// Restores the shared GUI background colour so later controls are not drawn faded.
			GUI.backgroundColor = Color.white;
			return result;
		}
		return false;
	}

	/// <summary>
	/// Pulses with a 2-second period shifted by the layer's enum value, and Constant never pulses.
	/// At phase 1 the result is 1. At phase 0 it is |−1| = 1, minus 0.25 gives 0.75, so 1 − 1.5 =
	/// −0.5. A negative value hides the bar in DisplayBar.
	/// </summary>
	private float LayerAlpha(NodeLayer layer)
	{
		if (layer == NodeLayer.Constant)
		{
			return 1f;
		}
		float offset = (float)layer;
		float phase = (Time.time - offset) % 2f;
		phase = Mathf.Abs(phase - 1f);
		phase = Mathf.Max(0f, phase - 0.25f);
		return 1f - 2f * phase;
	}

	public bool DisplayBar(Texture2D tex, Vector3 pos, float fill, string message, IToolTip tip, Color onColor, string tipString, float fadeStart, float fadeDone, NodeLayer layer = NodeLayer.Constant)
	{
		float distance = Vector3.Distance(Constants.Get.CamData.Position, pos);
		if (distance > fadeDone)
		{
			return false;
		}
		float alpha = LayerAlpha(layer);
		if (distance < fadeStart)
		{
			onColor.a = alpha;
		}
		else
		{
			// Distance fade is subtracted from the pulse, not multiplied: pulse 1 at distance 75
			// with 50/100 gives 0.5, but pulse 0.3 there gives −0.2 and nothing is drawn.
			alpha -= (distance - fadeStart) / (fadeDone - fadeStart);
			onColor.a = alpha;
		}
		if (alpha > 0f)
		{
			tipString = "zz" + tipString;
			Vector2 screenPos = Constants.Get.CamData.CameraTransformer.GameToScreen(pos, out var worldPosIsInfrontOfTheCam);
			if (worldPosIsInfrontOfTheCam)
			{
				GUI.backgroundColor = new Color(1f, 1f, 1f, alpha);
				GUI.contentColor = new Color(1f, 1f, 1f, alpha);
				// The bar spans InteractionBarLength, and the button is then drawn over its left
				// end with the same top-left corner.
				new GUIBar().DrawBarTxt(new Rect(screenPos.x, screenPos.y, _settings.InteractionBarLength, _settings.InteractionButtonSize), fill, message, _settings.STYLE_BarFull, _settings.STYLE_BarEmpty, onColor);
				GUI.backgroundColor = new Color(1f, 1f, 1f, alpha);
				GUI.contentColor = new Color(1f, 1f, 1f, alpha);
				bool result = false;
				if (GUI.Button(new Rect(screenPos.x, screenPos.y, _settings.InteractionButtonSize, _settings.InteractionButtonSize), new GUIContent(tex, tipString), _settings.STYLE_InteractionButton))
				{
					GUISoundManager.GetSingleton().PlayBeep();
					result = true;
				}
				if (GUI.tooltip == tipString)
				{
					TipDisplayer.Instance.SetTip(tip);
				}
				GUI.backgroundColor = Color.white;
				GUI.contentColor = Color.white;
				return result;
			}
			return false;
		}
		return false;
	}
}
