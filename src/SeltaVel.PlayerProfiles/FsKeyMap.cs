/*
 * Lists each Fs input with its category, display name and default key, and hands that list to
 * KeyMap, which fills in defaults, groups inputs by category and looks up their names. None of
 * these defaults has a modifier.
 */
using UnityEngine;

namespace SeltaVel.PlayerProfiles
{
	/// <summary>The inputs of the Fs game that the player can map to keys.</summary>
	public enum KeyInputs
	{
		MoveForward,
		MoveBackward,
		StrafeLeft,
		StrafeRight,
		Jump,
		Interact,
		Map,
		Inventory
	}

	/// <summary>The player's keys for the Fs inputs.</summary>
	public class FsKeyMap : KeyMap<KeyInputs>
	{
		/// <summary>
		/// Static, so every FsKeyMap shares this array; categories come back in order of first
		/// appearance here: Movement, Actions, Interface.
		/// </summary>
		private static readonly KeyInputDefinition<KeyInputs>[] _definitions =
		{
			new KeyInputDefinition<KeyInputs>(KeyInputs.MoveForward, "Movement", "Move forward", KeyCode.W),
			new KeyInputDefinition<KeyInputs>(KeyInputs.MoveBackward, "Movement", "Move backward", KeyCode.S),
			new KeyInputDefinition<KeyInputs>(KeyInputs.StrafeLeft, "Movement", "Strafe left", KeyCode.A),
			new KeyInputDefinition<KeyInputs>(KeyInputs.StrafeRight, "Movement", "Strafe right", KeyCode.D),
			new KeyInputDefinition<KeyInputs>(KeyInputs.Jump, "Movement", "Jump", KeyCode.Space),
			new KeyInputDefinition<KeyInputs>(KeyInputs.Interact, "Actions", "Interact", KeyCode.E),
			new KeyInputDefinition<KeyInputs>(KeyInputs.Map, "Interface", "Map", KeyCode.M),
			new KeyInputDefinition<KeyInputs>(KeyInputs.Inventory, "Interface", "Inventory", KeyCode.I)
		};

		protected override KeyInputDefinition<KeyInputs>[] Definitions => _definitions;
	}
}
