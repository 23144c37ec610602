using UnityEngine;

namespace SeltaVel.Core.ResourceAccess
{
	/// <summary>An asset under Resources, loaded on first Get and kept (loaded again if it was destroyed).</summary>
	public class LoaderSimple<T> where T : UnityEngine.Object
	{
		private readonly string _path;

		private T _asset;

		public LoaderSimple(string path)
		{
			_path = path;
		}

		public T Get()
		{
			if (_asset == null)
			{
				_asset = UnityEngine.Resources.Load<T>(_path);
				if (_asset != null)
				{
					OnLoaded(_asset);
				}
			}
			return _asset;
		}

		/// <summary>Runs once each time the asset is loaded.</summary>
		protected virtual void OnLoaded(T asset)
		{
		}
	}

	/// <summary>A texture under Resources, loaded on first Get and kept.</summary>
	public class TexLoader : LoaderSimple<Texture2D>
	{
		public TexLoader(string path) : base(path)
		{
		}
	}
}
