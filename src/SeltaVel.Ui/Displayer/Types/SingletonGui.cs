/*
 * GUI base whose RegisterWithEvents subscribes to scene, profile, awake and start events, and
 * hooks TearDown into singleton teardown at the awake phase. TearDown unsubscribes the same four
 * handlers. Nothing is subscribed until a subclass calls RegisterWithEvents.
 */
using SeltaVel.Core.Timing;

namespace SeltaVel.Ui.Displayer.Types
{
    public abstract class SingletonGui : GuiAbstractBase
    {
        protected void RegisterWithEvents()
        {
            Core.TestTearDown.RegisterForSingletonTeardown(Core.TeardownPhase.isOnAwake, TearDown);

            GameEvents.SceneChange.RegWithEvent(OnSceneChanged, false);
            GameEvents.ProfileChange.RegWithEvent(OnProfileChanged, false);
            GameEvents.AwakeEvent.RegWithEvent(OnAwake, false);
            GameEvents.StartEvent.RegWithEvent(OnStart, false);
        }

        /// <summary>
        /// Overrides should call this base method, so all four handlers are still removed.
        /// </summary>
        protected virtual void TearDown()
        {
            GameEvents.SceneChange.UnregWithEvent(OnSceneChanged);
            GameEvents.ProfileChange.UnregWithEvent(OnProfileChanged);
            GameEvents.AwakeEvent.UnregWithEvent(OnAwake);
            GameEvents.StartEvent.UnregWithEvent(OnStart);
        }

        public virtual void OnSceneChanged()
        {
        }

        public virtual void OnProfileChanged()
        {
        }

        public virtual void OnAwake()
        {
        }

        public virtual void OnStart()
        {
        }
    }
}
