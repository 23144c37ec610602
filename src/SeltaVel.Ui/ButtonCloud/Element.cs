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
      GameObject gameObject1 = Object.Instantiate<GameObject>(UnityEngine.Resources.Load<GameObject>("Button"));
      gameObject1.transform.SetParent (canvas.transform, false);
      Button component1 = gameObject1.GetComponent<Button>();
      RectTransform component2 = ((Component) component1).GetComponent<RectTransform>();
      component2.anchoredPosition3D = new Vector3 (pointOfParent.x + this.Offset.x, pointOfParent.y + this.Offset.y, -(depth + this.PopForwardsDistance));
      component2.SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, 70f);
      component2.SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, 90f);
      Text component3 = ((Component) gameObject1.transform.Find ("Text")).GetComponent<Text>();
      component3.text = this.Text;
      using (List<Element>.Enumerator enumerator = this.OtherElements.GetEnumerator())
      {
        while (enumerator.MoveNext())
          enumerator.Current.Construct (pointOfParent + this.Offset, depth + this.PopForwardsDistance, canvas);
      }
    }
  }
}
