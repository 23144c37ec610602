/*
 * Keeps timed HUD info messages keyed by an int hash and draws the live ones each GUI pass in a
 * 400-wide area near the top-left. Each line fades through its Snippet alpha. Adding under an
 * existing key restarts that message's timer rather than adding a second line. Adds, removals and
 * drawing take LOCK around the dictionary. Expired entries are skipped when drawing and removed
 * every 10 game seconds once more than 50 are held.
 */
using System.Collections.Generic;
using System.Linq;
using SeltaVel.Core.Help;
using SeltaVel.Core.StringGarbage;
using SeltaVel.Core.Timing;
using SeltaVel.Core.Widgets;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Displayer;
using SeltaVel.Ui.HudSystem;
using SeltaVel.Ui.Resources;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Special.InfoStore;

public static class InfoStore
{
	public static ILocFile _locFile;

	public static object LOCK;

	private static InfoComposite[] _infoDisplayers;

	private static Dictionary<int, Snippet> _dictionary;

	public static StringComposerMultiple<string> _composer;

	private static ITicker _cleanTicker;

	private static float _lastExtraDown;

	public static int InfoCount => _dictionary.Count;

	static InfoStore()
	{
		LOCK = new object();
		_dictionary = new Dictionary<int, Snippet>();
		_composer = new StringComposerMultiple<string>();
		_cleanTicker = new Ticker_GameTime(10f);
		_lastExtraDown = 1f;
		_locFile = Loc.GetFile("UI_InfoStore");
	}

	public static void Add(int hash, string format, string value)
	{
		Add(hash, _composer.Make(format, value));
	}

	public static void Add(int hash, string message)
	{
		lock (LOCK)
		{
			// With an explicit hash the text is replaced too, so a changing value can keep one
			// line.
			if (_dictionary.TryGetValue(hash, out var snippet))
			{
				snippet.Update(message);
				return;
			}
			// New messages last 4.5 seconds.
			_dictionary[hash] = new Snippet(4.5f, message);
		}
	}

	public static void Add(string format, string value)
	{
		Add(_composer.Make(format, value));
	}

	public static void AddWithTagConversions(string message)
	{
		message = Strings.ColorStringCyanRed(message);
		Add(message);
	}

	public static void Add(string message)
	{
		// Keyed by the text's hash, so repeating the same message only refreshes its timer.
		int hashCode = message.GetHashCode();
		lock (LOCK)
		{
			if (_dictionary.TryGetValue(hashCode, out var snippet))
			{
				snippet.Update();
				return;
			}
			_dictionary[hashCode] = new Snippet(4.5f, message);
		}
	}

	private static void Create()
	{
		// Ten displayers are built, but drawing stops after seven.
		_infoDisplayers = new InfoComposite[10];
		for (int i = 0; i < _infoDisplayers.Length; i++)
		{
			_infoDisplayers[i] = new InfoComposite("infoz" + i, new ToolTip(_locFile.Get("Tip_Info", "Info!"), 200f), new UiText<string>(SeltaVel.Ui.Consoles.Getters.M.m<string>(delegate(string s)
			{
				return s;
			}))
			{
				SpaceForImage = true,
				WordWrap = true,
				EnsureHeight = Height.None
			});
			_infoDisplayers[i].AddElement(new UiTex<string>(R_Icons.QuestionMark.Get(), Positioning.Left));
		}
	}

	public static void DisplayInfo(float borderWidth, float extraDown)
	{
		if (_infoDisplayers == null)
		{
			Create();
		}
		// An extraDown of exactly 1 means reuse the last offset: a call with 30 stores it, and
		// later calls passing 1 draw at 30.
		if (extraDown != 1f)
		{
			_lastExtraDown = extraDown;
		}
		else
		{
			extraDown = _lastExtraDown;
		}
		UiMatrix.Unscale();
		GUILayout.BeginArea(new Rect(borderWidth, borderWidth + extraDown, 400f, 800f));
		lock (LOCK)
		{
			int shown = 0;
			foreach (KeyValuePair<int, Snippet> item in _dictionary)
			{
				if (!item.Value.Until.Happened)
				{
					_infoDisplayers[shown].Alpha = item.Value.Alpha;
					_infoDisplayers[shown++].Draw(item.Value.TheText);
					// Stops once seven live messages have been drawn; expired ones do not count.
					if (shown > 6)
					{
						break;
					}
				}
			}
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndArea();
		UiMatrix.RevertChange();
		if (_cleanTicker.CheckAndReset() && InfoCount > 50)
		{
			lock (LOCK)
			{
				// Keys are copied first because removing from a Dictionary while enumerating it
				// throws.
				int[] keys = _dictionary.Keys.ToArray();
				int j = 0;
				for (int count = keys.Length; j < count; j++)
				{
					if (_dictionary[keys[j]].Until.Happened)
					{
						_dictionary.Remove(keys[j]);
					}
				}
			}
		}
	}

	public static void RemoveMessage(int messageHash)
	{
		lock (LOCK)
		{
			_dictionary.Remove(messageHash);
		}
	}
}
