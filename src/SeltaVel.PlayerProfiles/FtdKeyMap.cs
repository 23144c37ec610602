using UnityEngine;

namespace SeltaVel.PlayerProfiles
{
	/// <summary>The inputs of From the Depths that the player can map to keys.</summary>
	public enum KeyInputsFtd
	{
		KeyMapQuickToggle37,
		SpecialResView,
		INCREASE_CAM_SPEED,
		ShowLog
	}

	/// <summary>The player's keys for the FtD inputs.</summary>
	public class FtdKeyMap : KeyMap<KeyInputsFtd>
	{
		private static readonly KeyInputDefinition<KeyInputsFtd>[] _definitions =
		{
			new KeyInputDefinition<KeyInputsFtd>(KeyInputsFtd.KeyMapQuickToggle37, "Build mode", "Toggle key/mouse based building", KeyCode.B, KeyMod.Shift),
			new KeyInputDefinition<KeyInputsFtd>(KeyInputsFtd.SpecialResView, "Views", "Special resource view", KeyCode.R, KeyMod.Control),
			new KeyInputDefinition<KeyInputsFtd>(KeyInputsFtd.INCREASE_CAM_SPEED, "Camera", "Increase camera speed", KeyCode.LeftShift),
			new KeyInputDefinition<KeyInputsFtd>(KeyInputsFtd.ShowLog, "General", "Show the log", KeyCode.L, KeyMod.Control)
		};

		protected override KeyInputDefinition<KeyInputsFtd>[] Definitions => _definitions;
	}
}
