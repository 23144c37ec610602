using UnityEngine;

namespace SeltaVel.Core.Serialisation.Parameters.Prototypes
{
	/// <summary>A colour parameter whose channels are set one by one.</summary>
	public class VarColor
	{
		public Color Us;

		public void SetRed(float r) => Us.r = r;

		public void SetGreen(float g) => Us.g = g;

		public void SetBlue(float b) => Us.b = b;

		public void SetAlpha(float a) => Us.a = a;
	}
}
