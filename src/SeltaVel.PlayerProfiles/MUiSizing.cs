using System.Collections.Generic;
using UnityEngine;

namespace SeltaVel.PlayerProfiles
{
	/// <summary>The console window positions the player chose, kept per window, font size and screen size.</summary>
	public class MUiSizing : ProfileModule
	{
		protected override ModuleTypeSpecific GetModuleTypeSpecific()
		{
			return ModuleTypeSpecific.UI;
		}

		public List<SavedWindowPosition> Positions = new List<SavedWindowPosition>();

		/// <summary>The saved position (x, y, width, height as fractions of the screen) of this window, if there is one.</summary>
		public bool GetPosition(ScreenInfo info, out Vector4 position)
		{
			SavedWindowPosition saved = Find(info.Key);
			if (saved == null)
			{
				position = default(Vector4);
				return false;
			}
			position = new Vector4(saved.X, saved.Y, saved.Width, saved.Height);
			return true;
		}

		/// <summary>Keeps the position of this window (x, y, width, height as fractions of the screen) and writes the file when it changed.</summary>
		public void SetPosition(ScreenInfo info, Vector4 position)
		{
			SavedWindowPosition saved = Find(info.Key);
			if (saved == null)
			{
				saved = new SavedWindowPosition { Key = info.Key };
				Positions.Add(saved);
			}
			else if (saved.X == position.x && saved.Y == position.y && saved.Width == position.z && saved.Height == position.w)
			{
				return;
			}
			saved.X = position.x;
			saved.Y = position.y;
			saved.Width = position.z;
			saved.Height = position.w;
			ProfileManager.Instance.Save(this);
		}

		/// <summary>Forgets every saved position, so windows open where their code puts them.</summary>
		public void ClearCache()
		{
			Positions.Clear();
			ProfileManager.Instance.Save(this);
		}

		private SavedWindowPosition Find(string key)
		{
			foreach (SavedWindowPosition saved in Positions)
			{
				if (saved.Key == key)
				{
					return saved;
				}
			}
			return null;
		}
	}

	/// <summary>One saved window position: fractions of the screen.</summary>
	public class SavedWindowPosition
	{
		public string Key = "";

		public float X;

		public float Y;

		public float Width;

		public float Height;
	}

	/// <summary>What a saved window position depends on: the window, the font size and the screen size.</summary>
	public struct ScreenInfo
	{
		public readonly int WindowHash;

		public readonly int FontSize;

		public readonly int ScreenWidth;

		public readonly int ScreenHeight;

		public ScreenInfo(int windowHash, int fontSize)
		{
			WindowHash = windowHash;
			FontSize = fontSize;
			ScreenWidth = Screen.width;
			ScreenHeight = Screen.height;
		}

		public string Key => $"{WindowHash}_{FontSize}_{ScreenWidth}x{ScreenHeight}";
	}
}
