using System;
using System.Collections.Generic;
using System.IO;
using Requirements.IntegrationTests;
using SeltaVel.PlayerProfiles;
using UnityEngine;

namespace UiPlayer
{
    /// <summary>An integration test the example hands in: the game's clock runs on for a second.</summary>
    public class ClockRunsTest : IIntegrationTest
    {
        private float _start;

        public string Description => "The game's clock runs on for a second";

        public IList<TestStep> Steps => new[]
        {
            new TestStep(new Guid("6f1c2a40-0000-4000-8000-000000000001"), "Note the time", () => { _start = Time.time; return true; }),
            new TestStep(new Guid("6f1c2a40-0000-4000-8000-000000000002"), "A second passes", () => Time.time - _start >= 1f ? true : (bool?)null)
        };
    }

    /// <summary>An integration test the example hands in: the player profile is saved to its folder.</summary>
    public class ProfileSavesTest : IIntegrationTest
    {
        public string Description => "The player profile is saved to its folder";

        public IList<TestStep> Steps => new[]
        {
            new TestStep(new Guid("6f1c2a40-0000-4000-8000-000000000003"), "Save the profile", () =>
            {
                ProfileManager.Instance.GetModule<MUi>();
                ProfileManager.Instance.SaveAll();
                return File.Exists(Path.Combine(ProfileManager.Instance.GetProfileFolder(), nameof(MUi) + ".json"));
            })
        };
    }
}
