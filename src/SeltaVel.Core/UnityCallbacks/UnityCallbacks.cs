using SeltaVel.Core.Constants;
using SeltaVel.Core.Logger;
using SeltaVel.Core.Timing;
using SeltaVel.Core.Unity;
using SeltaVel.Ui.Displayer;
using UnityEngine;

namespace SeltaVel.Core.UnityCallbacks
{
	/// <summary>
	/// The game's one component that Unity calls: it raises the game's events from Unity's callbacks,
	/// the key events when their keys go down, and hands Escape to the GUI displayer.
	/// </summary>
	public class UnityCallbacks : MonoBehaviour
	{
		private void Awake()
		{
			// Set before the awake event so its handlers already see the game as running.
			Get.IsInGame = true;
			GuiDisplayer.GetSingleton();
			AdvLogger.LogInfo("Game started, version " + Get.Game.Version, LogOptions.OnlyInDeveloperLog);
			GameEvents.AwakeEvent.Raise();
		}

		private void Start()
		{
			GameEvents.StartEvent.Raise();
		}

		private void Update()
		{
			// The timer advances first, so every handler this frame sees the new frame.
			GameTimer.Instance.NewFrame();
			foreach (var keyEvent in KeyPressEvents.All)
			{
				if (Input.GetKeyDown(keyEvent.Key))
					keyEvent.Raise();
			}

			// Escape goes to the displayer after the key events and before the update event.
			if (Input.GetKeyDown(KeyCode.Escape))
				GuiDisplayer.GetSingleton().EscapePressed();

			GameEvents.UpdateEvent.Raise(new TimeStep(Time.deltaTime));
		}

		private void FixedUpdate()
		{
			GameEvents.FixedUpdateEvent.Raise(new TimeStep(Time.fixedDeltaTime));
		}

		private void LateUpdate()
		{
			GameEvents.LateUpdate.Raise();
		}

		private void OnGUI()
		{
			GameEvents.OnGui.Raise();
		}
	}
}
