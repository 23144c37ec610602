/*
 * Plays interface sounds through an AudioSource on a GameObject the manager creates. Three clips
 * load from Resources when the manager is built, but the exploding text clip loads on every call.
 */
using UnityEngine;

namespace SeltaVel.Core.UiSounds
{
	/// <summary>Plays the interface's sounds through one AudioSource.</summary>
	public class GUISoundManager
	{
		private static GUISoundManager _singleton;
		private readonly AudioSource _source;
		private readonly AudioClip _beep = UnityEngine.Resources.Load<AudioClip>("Sounds/Ui/beep");
		private readonly AudioClip _failure = UnityEngine.Resources.Load<AudioClip>("Sounds/Ui/failure");
		private readonly AudioClip _mouseOver = UnityEngine.Resources.Load<AudioClip>("Sounds/Ui/mouseOver");

		private GUISoundManager()
		{
			_source = new GameObject("GUISoundManager").AddComponent<AudioSource>();
		}

		public static GUISoundManager GetSingleton()
		{
			// Makes a new manager, with a new GameObject, when none exists or its AudioSource was
			// destroyed, because Unity reports a destroyed component as null.
			if (_singleton == null || _singleton._source == null)
				_singleton = new GUISoundManager();
			return _singleton;
		}

		public void PlayBeep() => _source.PlayOneShot(_beep);

		public void PlayFailure() => _source.PlayOneShot(_failure);

		public void PlayMouseOverSound() => _source.PlayOneShot(_mouseOver);

		public void PlayExplodingTextSound() => _source.PlayOneShot(UnityEngine.Resources.Load<AudioClip>("Sounds/Ui/explodingText"));
	}
}
