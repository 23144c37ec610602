/*
 * Preset text and icon colour pairs, with white text on red or green icons and black text on cyan
 * or white; presets are shared, writable instances.
 */
using UnityEngine;

namespace SeltaVel.Ui.Special.ButtonsAndBars;

public class ColorScheme
{
	public static ColorScheme Red = new ColorScheme
	{
		Text = Color.white,
		Icon = Color.red
	};

	public static ColorScheme Green = new ColorScheme
	{
		Text = Color.white,
		Icon = Color.green
	};

	public static ColorScheme Cyan = new ColorScheme
	{
		Text = Color.black,
		Icon = Color.cyan
	};

	public static ColorScheme White = new ColorScheme
	{
		Text = Color.black,
		Icon = Color.white
	};

	public Color Text = Color.black;

	public Color Icon = Color.white;
}
