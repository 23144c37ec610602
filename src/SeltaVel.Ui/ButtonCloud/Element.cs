/*
 * Describes one button in a tree of buttons, creates it on a canvas, then recurses into its
 * children. Each child is placed relative to its parent's accumulated point and one
 * PopForwardsDistance further along negative z, so deeper levels stack at more negative z.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SeltaVel.Ui.ButtonCloud
{
  public class Element
  {
    public List<Element> OtherElements { get; set; } = new List<Element>();

    public string Text { get; set; } = "Element Text";

    public Vector2 Offset { get; set; }

    public float PopForwardsDistance = 10f;

    public void Construct (Vector2 pointOfParent, float depth, Canvas canvas)
    {
      GameObject buttonObject = Object.Instantiate<GameObject>(UnityEngine.Resources.Load<GameObject>("Button"));
      buttonObject.transform.SetParent (canvas.transform, false);
      Button button = buttonObject.GetComponent<Button>();
      RectTransform rectTransform = button.GetComponent<RectTransform>();
      // Position is the parent point plus Offset, and z is -(depth + PopForwardsDistance). For
      // example, a root gets z = -10 with the default 10, and its children receive depth 10 and
      // get z = -20.
      rectTransform.anchoredPosition3D = new Vector3 (pointOfParent.x + this.Offset.x, pointOfParent.y + this.Offset.y, -(depth + this.PopForwardsDistance));
      rectTransform.SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, 70f);
      rectTransform.SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, 90f);
      // Expects the "Button" prefab to have a child named Text that carries a Text component.
      Text label = buttonObject.transform.Find ("Text").GetComponent<Text>();
      label.text = this.Text;
      using (List<Element>.Enumerator enumerator = this.OtherElements.GetEnumerator())
      {
        while (enumerator.MoveNext())
          enumerator.Current.Construct (pointOfParent + this.Offset, depth + this.PopForwardsDistance, canvas);
      }
    }
  }
}
