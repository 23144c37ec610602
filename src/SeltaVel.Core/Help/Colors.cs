namespace SeltaVel.Core.Help
{
	/// <summary>
	/// A small flag (0 to 7, e.g. a shininess level) packed into the lowest three bits of a colour channel
	/// read as a byte, so a colour carries it without a visible change.
	/// </summary>
	public static class Colors
	{
		private const int FlagMask = 7;

		/// <summary>The flag held in this channel (0 to 1).</summary>
		public static int DecodeFlag(float channel)
		{
			return ToByte(channel) & FlagMask;
		}

		/// <summary>The channel (0 to 1) with its lowest three bits replaced by the flag (0 to 7).</summary>
		public static float EncodeColourChanel(float channel, int flag)
		{
			int clampedFlag = flag < 0 ? 0 : flag > FlagMask ? FlagMask : flag;
			int encoded = (ToByte(channel) & ~FlagMask) | clampedFlag;
			return encoded / 255f;
		}

		/// <summary>Black or white, whichever reads better on this colour.</summary>
		public static UnityEngine.Color ContrastColor(this UnityEngine.Color color)
		{
			return 0.299f * color.r + 0.587f * color.g + 0.114f * color.b > 0.5f ? UnityEngine.Color.black : UnityEngine.Color.white;
		}

		private static int ToByte(float channel)
		{
			int value = (int)System.Math.Round(channel * 255f);
			return value < 0 ? 0 : value > 255 ? 255 : value;
		}
	}
}
