/*
 * GUI base that subscribes to scene changes in its constructor. Profile-change notifications start
 * only once a subclass calls RegisterWithEvents.
 */
using SeltaVel.Core.Timing;

namespace SeltaVel.Ui.Displayer.Types
{
    public abstract class SingleSceneInstanceGui : GuiAbstractBase
    {
        public SingleSceneInstanceGui()
        {
            GameEvents.SceneChange.RegWithEvent(OnSceneChanged, false);
        }

        protected void RegisterWithEvents()
        {
            GameEvents.ProfileChange.RegWithEvent(OnProfileChanged, false);
        }

        public virtual void OnProfileChanged()
        {
        }

        public abstract void OnSceneChanged();
    }
}
