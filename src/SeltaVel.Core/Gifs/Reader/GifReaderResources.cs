using System.Collections.Generic;
using UnityEngine;

namespace SeltaVel.Core.Gifs.Reader
{
	/// <summary>An animation read from the game's resources: its frames, each shown for a fixed time.</summary>
	public class GifReaderResources
	{
		private readonly List<Texture2D> _frames;
		private readonly float _secondsPerFrame;
		private float _time;

		public GifReaderResources(List<Texture2D> frames, float secondsPerFrame)
		{
			_frames = frames;
			_secondsPerFrame = secondsPerFrame;
		}

		public void ResetToFirstSlide() => _time = 0;

		/// <summary>Moves the animation on by the seconds given and returns the frame then showing.</summary>
		public Texture2D NextImage(float seconds)
		{
			_time += seconds;
			return _frames[(int)(_time / _secondsPerFrame) % _frames.Count];
		}
	}
}
