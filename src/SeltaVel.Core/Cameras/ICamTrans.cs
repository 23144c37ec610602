using UnityEngine;

namespace SeltaVel.Core.Cameras
{
	/// <summary>Turns game-world positions into GUI positions (pixels, origin top-left) as the player's camera sees them.</summary>
	public interface ICamTrans
	{
		/// <summary>visible: in front of the camera (and, with onScreenOnly, inside the screen).</summary>
		Vector2 GameToScreen(Vector3 position, out bool visible, bool onScreenOnly = false);
	}

	/// <summary>The camera transformer over a Unity camera.</summary>
	public class CamTrans : ICamTrans
	{
		private readonly Camera _camera;

		public CamTrans(Camera camera)
		{
			_camera = camera;
		}

		public Vector2 GameToScreen(Vector3 position, out bool visible, bool onScreenOnly = false)
		{
			var p = _camera.WorldToScreenPoint(position);
			var gui = new Vector2(p.x, Screen.height - p.y);
			visible = p.z > 0 && (!onScreenOnly || new Rect(0, 0, Screen.width, Screen.height).Contains(gui));
			return gui;
		}
	}
}
