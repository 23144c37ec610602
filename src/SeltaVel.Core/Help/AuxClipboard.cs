using UnityEngine;

namespace SeltaVel.Core.Help
{
	public static class Aux
	{
		/// <summary>Puts the text on the system clipboard.</summary>
		public static void CopyToClipboard(string text)
		{
			GUIUtility.systemCopyBuffer = text;
		}
	}
}
