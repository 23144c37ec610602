namespace SeltaVel.Core.ResourceAccess
{
	/// <summary>A ScriptableObject under Resources, loaded on first Get and kept; if it is an IScriptableObject its OnLoaded runs once after loading.</summary>
	public class ScriptableObjectLoader<T> : LoaderSimple<T> where T : UnityEngine.Object
	{
		public ScriptableObjectLoader(string path) : base(path)
		{
		}

		protected override void OnLoaded(T asset)
		{
			(asset as IScriptableObject)?.OnLoaded();
		}
	}
}
