/*
 * Recolors a uGUI Image from the shared theme in UIManagerAsset: colorType picks the primary,
 * secondary, reversed primary, negative or background color, useCustomColor leaves the image
 * alone, and keepAlphaValue keeps the image's own alpha. The chosen theme color can be pulsed
 * toward ModulationColor over time before it is applied.
 */
using UnityEngine;
using SeltaVel.Ui.Resources;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace SeltaVel.Ui.uGui
{
	[ExecuteInEditMode]
	public class UIManagerImage : UIAssetManagerBase<Image>
	{
		[Header("SETTINGS")]
		public bool keepAlphaValue = false;
		public bool useCustomColor = false;

		public bool ModulateColor = false;
		public Color ModulationColor = Color.white;
		public float ModulationSpeed = 5f;

		public enum ColorType
		{
			PRIMARY,
			SECONDARY,
			PRIMARY_REVERSED,
			NEGATIVE,
			BACKGROUND
		}

		public ColorType colorType;

		protected override void UpdateAsset()
		{
			// Any exception while reading the theme or setting the color is swallowed, leaving the
			// previous color in place.
			try
			{
				if (!useCustomColor) {

					if (!keepAlphaValue) {
						if (colorType == ColorType.PRIMARY)
							Asset.color = ModulateTheColor(UIManagerAsset.primaryColor);
						else if (colorType == ColorType.SECONDARY)
							Asset.color = ModulateTheColor(UIManagerAsset.secondaryColor);
						else if (colorType == ColorType.PRIMARY_REVERSED)
							Asset.color = ModulateTheColor(UIManagerAsset.primaryReversed);
						else if (colorType == ColorType.NEGATIVE)
							Asset.color = ModulateTheColor(UIManagerAsset.negativeColor);
						else if (colorType == ColorType.BACKGROUND)
							Asset.color = ModulateTheColor(UIManagerAsset.backgroundColor);
					} else {
						// The alpha is read from the current color before assignment; modulation
						// still lerps alpha toward ModulationColor.a, so a kept alpha only stays
						// fixed while modulation is off.
						if (colorType == ColorType.PRIMARY)
							Asset.color = ModulateTheColor(new Color(
								UIManagerAsset.primaryColor.r, UIManagerAsset.primaryColor.g, UIManagerAsset.primaryColor.b, Asset.color.a));
						else if (colorType == ColorType.SECONDARY)
							Asset.color = ModulateTheColor(new Color(
								UIManagerAsset.secondaryColor.r, UIManagerAsset.secondaryColor.g, UIManagerAsset.secondaryColor.b, Asset.color.a));
						else if (colorType == ColorType.PRIMARY_REVERSED)
							Asset.color = ModulateTheColor(new Color(
								UIManagerAsset.primaryReversed.r, UIManagerAsset.primaryReversed.g, UIManagerAsset.primaryReversed.b, Asset.color.a));
						else if (colorType == ColorType.NEGATIVE)
							Asset.color = ModulateTheColor(new Color(
								UIManagerAsset.negativeColor.r, UIManagerAsset.negativeColor.g, UIManagerAsset.negativeColor.b, Asset.color.a));
						else if (colorType == ColorType.BACKGROUND)
							Asset.color = ModulateTheColor(new Color(
								UIManagerAsset.backgroundColor.r, UIManagerAsset.backgroundColor.g, UIManagerAsset.backgroundColor.b, Asset.color.a));
					}
				}
			}
			catch
			{
			}
		}

		private Color ModulateTheColor(Color baseColor) {
			if (ModulateColor) {

				var t = ModulationSpeed * Time.realtimeSinceStartup;
				// Maps the sine from -1..1 to 0..1; with ModulationSpeed 5 a full pulse takes
				// 2π/5, about 1.26 s of real time, unaffected by Time.timeScale.
				var sin = (Mathf.Sin(t) + 1.0f) / 2.0f;

				return Color.Lerp(baseColor, ModulationColor, sin);
			}

			return baseColor;
		}
	}
}
