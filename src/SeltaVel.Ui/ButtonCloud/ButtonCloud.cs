/*
 * Builds a button for each root element on the given canvas; each root starts at the origin with
 * depth zero, and its own Construct recurses into its child elements.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SeltaVel.Ui.ButtonCloud
{
  public class ButtonCloud
  {
    public List<Element> EntryElements { get; set; } = new List<Element>();

    public void Construct (Canvas canvas)
    {
      using (List<Element>.Enumerator enumerator = this.EntryElements.GetEnumerator())
      {
        while (enumerator.MoveNext())
          enumerator.Current.Construct (new Vector2 (0.0f, 0.0f), 0.0f, canvas);
      }
    }

    public Vector3 Point;
  }
}
