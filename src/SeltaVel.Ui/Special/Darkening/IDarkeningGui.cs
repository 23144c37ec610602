/*
 * Controls a screen-darkening overlay for popups, text overlays and scene changes; it exposes its
 * alphas and draws in OnGui.
 */
namespace SeltaVel.Ui.Special.Darkening
{
  public interface IDarkeningGui
  {
    void SetPopupPresent();

    void SetNoPopup();

    void SetTextOverlayAlpha (float alpha);

    void SetSceneChange();

    void EndSceneChange();

    float GetAlpha();

    float GetSceneLoadAlpha();

    bool OnGui();
  }
}
