/*
 * Declares a tooltip that reports its content, box style and needed size, and draws itself at a
 * given size.
 */
using UnityEngine;

namespace SeltaVel.Core
{
	public interface IToolTip
	{
		bool HasContent { get; }

		GUIStyle BoxStyle { get; }

		Vector2? FractionalPositionOverride { get; }

		bool InfoOnly { get; }

		Vector2 SizeNeeded();

		void Draw(Vector2 fullSize);

		string GetHashString();
	}
}
