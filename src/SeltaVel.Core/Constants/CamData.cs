using SeltaVel.Core.Cameras;
using UnityEngine;

namespace SeltaVel.Core.Constants
{
	/// <summary>The player's camera: where it is and how it sees the world. The camera sets them.</summary>
	public class CamData
	{
		public Vector3 Position { get; set; }

		public ICamTrans CameraTransformer { get; set; }
	}
}
