/*
 * Queues short headline texts and shows them one at a time, centred in a 1280x800 GUI area. Font
 * size and opacity are read from two animation curves at the message's elapsed time. Awake keeps
 * the first instance as the singleton, and GetSingleton hands out a do-nothing fake when there is
 * none. Each OnGUI pass starts the next queued message when idle and draws the current one. It
 * copies that message's opacity into the pause darkening overlay and drops the message after three
 * curve-seconds. Nothing runs while timeScale is 0 or below.
 */
using System;
using System.Collections.Generic;
using SeltaVel.Core;
using SeltaVel.Core.Help;
using SeltaVel.Core.UiSounds;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Displayer;
using SeltaVel.Ui.Special.Darkening;
using UnityEngine;

namespace SeltaVel.Ui.Special.ExplodingTexts;

public class ExplodingTextOverlay : MonoBehaviour, IExplodingTextOverlay
{
	public static ILocFile _locFile;

	public AnimationCurve FontSizeCurve;

	public AnimationCurve FontAlphaCurve;

	public GUIStyle Style;

	private static ExplodingTextOverlay me;

	public Queue<Settings> Queue = new Queue<Settings>();

	public Settings Current;

	static ExplodingTextOverlay()
	{
		_locFile = Loc.GetFile("UI_ExplodingTextOverlay");
	}

	public static IExplodingTextOverlay GetSingleton()
	{
		if (me != null)
		{
			return me;
		}
		// A new fake is returned per call, so texts sent before any overlay has woken are
		// discarded.
		return new FakeExplodingTextOverlay();
	}

	private void Test()
	{
		float r = UnityEngine.Random.Range(0f, 1f);
		if (r < 0.25f)
		{
			DisplayText(_locFile.Get("String_BattleBegins", "Battle Begins!"), 2f);
			return;
		}
		if (r < 0.5f)
		{
			DisplayText(_locFile.Get("String_BattleWon", "Battle Won!"), 2f);
			return;
		}
		if (r < 0.75f)
		{
			DisplayText(_locFile.Get("String_Retreated", "Retreated from Battle!"), 2f);
			return;
		}
		DisplayText(_locFile.Get("String_LevelUp", "Level Up!"), 3f);
	}

	private void Awake()
	{
		if (me == null)
		{
			me = this;
		}
		// Falls back to a default style when none is assigned; word wrap is off so the text stays
		// on one line.
		Style = Style ?? new GUIStyle();
		Style.wordWrap = false;
	}

	public bool IsActive => Current != null;

	public void DisplayText(string text, float speedFactor = 1f, float fontSizeFactor = 1f)
	{
		Queue.Enqueue(new Settings(text, speedFactor, fontSizeFactor));
	}

	private void RunQueue()
	{
		if (Current == null && Queue.Count > 0)
		{
			Current = Queue.Dequeue();
			Current.Started();
		}
	}

	public void OnGUI()
	{
		if (Time.timeScale <= 0f)
		{
			return;
		}
		RunQueue();
		if (IsActive)
		{
			UiMatrix.Scale();
			GUI.depth = UiDepths.DarkeningMessage;
			Color textColor = Style.normal.textColor;
			textColor.a = FontAlphaCurve.Evaluate(Current.TimeSinceStart);
			Style.normal.textColor = textColor;
			// Curve value scaled and rounded: 40 with a factor of 1.5 gives 60.
			Style.fontSize = Mathf.RoundToInt(FontSizeCurve.Evaluate(Current.TimeSinceStart) * Current.FontSizeFactor);
			GUILayout.BeginArea(new Rect(0f, 0f, 1280f, 800f));
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label(new GUIContent(Current.Text), Style);
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.EndArea();
			// The backdrop darkening follows the text at 80% of its alpha.
			PauseDarkeningGui.Instance.SetTextOverlayAlpha(FontAlphaCurve.Evaluate(Current.TimeSinceStart) * 0.8f);
			// Because TimeSinceStart is scaled by the speed factor, a factor of 2 ends the message
			// after 1.5 seconds of Time.time.
			if (Current.TimeSinceStart > 3f)
			{
				Current = null;
				PauseDarkeningGui.Instance.SetTextOverlayAlpha(0f);
			}
		}
	}

	public class Settings
	{
		private float _startTime;

		private float TimeNow => Time.time;

		/// <summary>
		/// Time.time elapsed since Started, multiplied by the speed factor; the curves and the
		/// 3-second cut-off read this value.
		/// </summary>
		public float TimeSinceStart => (TimeNow - _startTime) * DisplaySpeedFactor;

		public float DisplaySpeedFactor { get; }

		public float FontSizeFactor { get; }

		public string Text { get; }

		public Settings(string text, float speedFactor, float fontSizeFactor)
		{
			Text = text;
			DisplaySpeedFactor = speedFactor;
			FontSizeFactor = fontSizeFactor;
		}

		public void Started()
		{
			_startTime = TimeNow;
			GUISoundManager.GetSingleton().PlayExplodingTextSound();
		}
	}
}
