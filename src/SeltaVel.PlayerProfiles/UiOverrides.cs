using UnityEngine;

namespace SeltaVel.PlayerProfiles
{
	/// <summary>The player's overrides of the console resources: font size, HUD key sizes, margin and padding.</summary>
	public class UiOverrides
	{
		public int FontSize = 14;

		public float HudKeyDimension = 40;

		public float HudKeyButtonDimension = 60;

		public SerialisableRectOffset CommonMargin = new SerialisableRectOffset(10, 10, 3, 3);

		public SerialisableRectOffset CommonPadding = new SerialisableRectOffset(5, 5, 2, 2);
	}

	/// <summary>Left, right, top and bottom offsets that can be saved, made into a RectOffset when needed.</summary>
	public class SerialisableRectOffset
	{
		public int left;

		public int right;

		public int top;

		public int bottom;

		public SerialisableRectOffset()
		{
		}

		public SerialisableRectOffset(int left, int right, int top, int bottom)
		{
			this.left = left;
			this.right = right;
			this.top = top;
			this.bottom = bottom;
		}

		public RectOffset ToRectOffset()
		{
			return new RectOffset(left, right, top, bottom);
		}
	}
}
