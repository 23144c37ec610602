/*
 * Scales a rectangle laid out for a 1280 by 800 reference screen to the current screen size. For
 * example, on a 1920-wide screen an x of 640 becomes 960.
 */
using UnityEngine;

namespace SeltaVel.Ftd.Maps.Editors
{
	public static class S
	{
		public static Rect Unscale(this Rect r)
		{
			return new Rect(r.x / 1280f * Screen.width, r.y / 800f * Screen.height, r.width / 1280f * Screen.width, r.height / 800f * Screen.height);
		}
	}
}
