/*
 * Base for always-present GUI. Each OnGUI pass sets the main skin and the opportunistic depth,
 * then hands drawing to the subclass's OnGuiFlowDown.
 */
using SeltaVel.Ui.Displayer;
using SeltaVel.Ui.Resources;
using UnityEngine;

namespace SeltaVel.Ui.Special.Permanent
{
    public abstract class PermanentGui : MonoBehaviour
    {
        public void OnGUI()
        {
            GUI.skin = R_Ui.MainStyle.Get();
            GUI.depth = UiDepths.UiOpportunistic;

            OnGuiFlowDown();
        }

        public abstract void OnGuiFlowDown();
    }
}
