using System.Text.Json.Serialization;

namespace SeltaVel.PlayerProfiles
{
	/// <summary>What the player keeps between sessions: the vehicle spawned into the designer.</summary>
	public class MPersistence : ProfileModule
	{
		/// <summary>The blueprint spawned into the designer ('/' separates folders); empty for the starting raft.</summary>
		[JsonInclude]
		public string DesignerDefaultConstructableName { get; private set; } = "";

		public void SetDesignerDefaultConstructableName(string name)
		{
			DesignerDefaultConstructableName = name ?? "";
		}
	}
}
