using System.Collections.Generic;
using UnityEngine;

namespace SeltaVel.PlayerProfiles
{
	/// <summary>The FtD inputs that have a key.</summary>
	public enum KeyInputsFtd
	{
		ShowLog
	}

	/// <summary>The FtD key map, a profile module: the key bound to each input, its default until remapped.</summary>
	public class FtdKeyMap
	{
		public Dictionary<KeyInputsFtd, KeyDef> MapDictionary = new Dictionary<KeyInputsFtd, KeyDef>
		{
			[KeyInputsFtd.ShowLog] = new KeyDef(KeyCode.L, KeyMod.Control)
		};

		public string DescribeKeyInput(KeyInputsFtd input) => MapDictionary[input].ToString();
	}
}
