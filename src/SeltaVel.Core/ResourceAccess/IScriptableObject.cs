namespace SeltaVel.Core.ResourceAccess
{
	/// <summary>A ScriptableObject that wants to set itself up once after ScriptableObjectLoader has loaded it.</summary>
	public interface IScriptableObject
	{
		void OnLoaded();
	}
}
