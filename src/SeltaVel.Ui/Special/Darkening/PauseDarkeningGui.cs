/*
 * Draws a full-screen black overlay whose opacity is the highest of four darkening reasons: scene
 * appearing, popup, scene change and text overlay. While a scene change is active it also draws a
 * loading screen with an optional background image and a tip. The object is a lazily built
 * singleton whose constructor hooks Update into the game update event, registers a teardown, and
 * builds textures and styles only when in game. SetSceneChange and EndSceneChange restamp the
 * change time, from which Update fades the scene-appear reason out. OnGui must run each GUI pass
 * and returns true while the loading screen shows.
 */
using System;
using SeltaVel.Core;
using SeltaVel.Core.Help;
using SeltaVel.Core.ImageFinder;
using SeltaVel.Core.Timing;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Displayer;
using SeltaVel.Ui.Resources;
using SeltaVel.Ui.Special.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Special.Darkening;

public class PauseDarkeningGui : IDarkeningGui
{
	public static ILocFile _locFile;

	private GUIStyle _loadingStyle;

	private GUIStyle _tipStyle;

	private Texture2D _blackTexture;

	private static IDarkeningGui _instance;

	private Texture2D _backgroundImage;

	private DateTime _realChangeTime = DateTime.Now;

	private float _gameChangeTime;

	private readonly DarkeningReason _sceneAppear = new DarkeningReason();

	private readonly DarkeningReason _popUp = new DarkeningReason
	{
		Alpha = 0.85f
	};

	private readonly DarkeningReason _sceneChanging = new DarkeningReason
	{
		Alpha = 1f
	};

	private readonly DarkeningReason _misc = new DarkeningReason
	{
		Alpha = 0f
	};

	/// <summary>
	/// Takes the smaller of wall-clock seconds and twice the game-timer seconds since the last
	/// change, so a slow game timer holds the fade back: 3 real seconds with 0.5 game seconds gives
	/// 1.
	/// </summary>
	public float RealTimeSinceLevelLoad
	{
		get
		{
			float realSeconds = (float)(DateTime.Now - _realChangeTime).TotalSeconds;
			float gameSeconds = GameTime - _gameChangeTime;
			return Mathf.Min(realSeconds, gameSeconds * 2f);
		}
	}

	private float GameTime => GameTimer.Instance.TimeCache;

	void IDarkeningGui.SetSceneChange()
	{
		_realChangeTime = DateTime.Now;
		_gameChangeTime = GameTime;
		_sceneChanging.Apply = true;
		if (!Core.Constants.Get.IsUnitTesting)
		{
			SelectImage();
		}
	}

	void IDarkeningGui.EndSceneChange()
	{
		_realChangeTime = DateTime.Now;
		_gameChangeTime = GameTime;
		_sceneChanging.Apply = false;
	}

	/// <summary>
	/// Created on first access, and again after TearDown clears it.
	/// </summary>
	public static IDarkeningGui Instance => _instance ?? (_instance = new PauseDarkeningGui());

	static PauseDarkeningGui()
	{
		_locFile = Loc.GetFile("UI_PauseDarkeningGUI");
	}

	private PauseDarkeningGui()
	{
		TestTearDown.RegisterForSingletonTeardown(TeardownPhase.PostGame, TearDown);
		GameEvents.UpdateEvent.RegWithEvent(Update);
		// The texture, styles and font-size subscription exist only when the object is built in
		// game.
		if (Core.Constants.Get.IsInGame)
		{
			MakeTexAndStyles();
			SelectImage();
			GameEvents.UiSettingsRedefined.RegWithEvent(GameEvents_UiSettingsRedefined);
			UpdateFontSizes(ConsoleStyles.Instance.FontSize);
		}
	}

	private void TearDown()
	{
		_instance = null;
		GameEvents.UpdateEvent.UnregWithEvent(Update);
		GameEvents.UiSettingsRedefined.UnregWithEvent(GameEvents_UiSettingsRedefined);
	}

	private void MakeTexAndStyles()
	{
		// A 2x2 black texture is stretched over the screen and tinted through GUI.color to get the
		// needed alpha.
		_blackTexture = new Texture2D(2, 2);
		_blackTexture.SetPixel(0, 0, Color.black);
		_blackTexture.SetPixel(0, 1, Color.black);
		_blackTexture.SetPixel(1, 0, Color.black);
		_blackTexture.SetPixel(1, 1, Color.black);
		_blackTexture.Apply();
		_loadingStyle = new GUIStyle();
		_tipStyle = new GUIStyle();
		_tipStyle.alignment = TextAnchor.MiddleCenter;
		_tipStyle.wordWrap = true;
		_tipStyle.normal.textColor = Color.white;
		_tipStyle.margin.top = 30;
		_tipStyle.normal.background = R_Ui.LoadingTextBar.Get();
		_tipStyle.border = new RectOffset(3, 3, 3, 3);
		_loadingStyle.alignment = TextAnchor.UpperCenter;
		_loadingStyle.wordWrap = false;
		_loadingStyle.normal.textColor = Color.white;
		_loadingStyle.padding.bottom = 30;
	}

	private void GameEvents_UiSettingsRedefined(UiSettings settings)
	{
		UpdateFontSizes(settings.FontSize);
	}

	private void UpdateFontSizes(int fontSize)
	{
		_tipStyle.fontSize = fontSize;
		// The loading heading is six points larger than the tip text.
		_loadingStyle.fontSize = fontSize + 6;
	}

	/// <summary>
	/// Inactive reasons read as 0, so this is the strongest active one: popup 0.85 with text
	/// overlay 0.4 gives 0.85.
	/// </summary>
	public float GetAlpha()
	{
		return Mathf.Max(_sceneAppear.Alpha, _sceneChanging.Alpha, _popUp.Alpha, _misc.Alpha);
	}

	public float GetSceneLoadAlpha()
	{
		// A paused game (timeScale 0) reports no scene-load darkening, and popup and text overlay
		// never count here.
		if (Time.timeScale == 0f)
		{
			return 0f;
		}
		return Mathf.Max(_sceneAppear.Alpha, _sceneChanging.Alpha);
	}

	public bool OnGui()
	{
		bool result = false;
		if (_sceneAppear.Apply || _popUp.Apply || _sceneChanging.Apply || _misc.Apply)
		{
			GUI.depth = UiDepths.Darkening;
			Color color = Color.black;
			color.a = GetAlpha();
			GUI.color = color;
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), _blackTexture);
			GUI.color = Color.white;
		}
		if (_sceneChanging.Apply)
		{
			DisplayTip();
			result = true;
		}
		return result;
	}

	public void DisplayTip()
	{
		if (_backgroundImage != null)
		{
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), _backgroundImage, ScaleMode.ScaleToFit);
		}
		GUI.skin = R_Ui.MainStyle.Get();
		// The panel is half the screen wide and a quarter high, centred horizontally and starting
		// three quarters down. The localised loading heading is the area's title, drawn in
		// _loadingStyle, and the tip sits 40 pixels below it.
		float width = Screen.width * 0.5f;
		float height = Screen.height * 0.25f;
		GUI.depth = UiDepths.DarkeningMessage;
		GUILayout.BeginArea(new Rect((float)(Screen.width / 2) - width / 2f, Screen.height * 0.75f, width, height), _locFile.Get("String_Loading", "LOADING"), _loadingStyle);
		GUILayout.Space(40f);
		GUILayout.Label(TipsOfTheDayCollection.CurrentTip, _tipStyle);
		GUILayout.EndArea();
	}

	public void SelectImage()
	{
		if (ImageFinder.GetImage("#loadingscreen", out Texture2D image, ProfileManager.Instance.GetModule<MUi>().BackgroundModes.HasAFlagNoGarbage(UiBackgroundMode.MenuScreens)))
		{
			_backgroundImage = image;
		}
		else
		{
			// Cleared when no image is found, so an earlier image is not shown again.
			_backgroundImage = null;
		}
	}

	private void Update(ITimeStep dt)
	{
		// Maps 0 to 2 seconds since the last change onto alpha 1 to 0, so the screen fades in from
		// black over two seconds; below 0.05 the reason switches off.
		float alpha = Interp.TwoPointsClamped(0f, 2f, 1f, 0f, RealTimeSinceLevelLoad);
		_sceneAppear.Alpha = alpha;
		_sceneAppear.Apply = alpha > 0.05f;
	}

	void IDarkeningGui.SetPopupPresent()
	{
		_popUp.Apply = true;
	}

	void IDarkeningGui.SetNoPopup()
	{
		_popUp.Apply = false;
	}

	void IDarkeningGui.SetTextOverlayAlpha(float alpha)
	{
		_misc.Alpha = alpha;
		_misc.Apply = alpha > 0f;
	}

	/// <summary>
	/// Stores an alpha that counts only while Apply is set. The getter returns 0 otherwise but
	/// keeps the stored value, so setting Apply again brings it back.
	/// </summary>
	private class DarkeningReason
	{
		private float _alpha;

		public bool Apply { get; set; }

		public float Alpha
		{
			get
			{
				return _alpha * (Apply ? 1 : 0);
			}
			set
			{
				_alpha = value;
			}
		}
	}
}
