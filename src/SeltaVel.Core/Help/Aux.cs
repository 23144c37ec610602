using System;
using SeltaVel.Core.Id;
using UnityEngine;

namespace SeltaVel.Core.Help
{
	/// <summary>What the player copied for pasting elsewhere: a component's id, a guid, text on the system clipboard.</summary>
	public static class Aux
	{
		/// <summary>
		/// The component id and the plain guid are kept apart; setting one leaves the other as it
		/// was.
		/// </summary>
		public static ComponentId CopiedGuid { get; set; }

		public static Guid CopiedGuid_Guid { get; set; }

		/// <summary>Puts the text on the system clipboard.</summary>
		public static void CopyToClipboard(string text)
		{
			// Unity's system clipboard buffer.
			GUIUtility.systemCopyBuffer = text;
		}
	}
}
