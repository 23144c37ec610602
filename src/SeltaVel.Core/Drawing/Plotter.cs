/*
 * Queues drawing calls as closures in graph units and replays them in OnGui, mapping points
 * through the limits and rect current at draw time. So a SetLims or SetRect made before OnGui also
 * moves plots already queued. Every shape is built from squares of one cached white pixel, tinted
 * through GUI.color.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SeltaVel.Core.Drawing
{
	/// <summary>Plots lines, crosses and clickable squares given in graph units into a rect on the screen.</summary>
	public class Plotter
	{
		private Vector2 _xLims = new Vector2(0, 1);
		private Vector2 _yLims = new Vector2(0, 1);
		private Rect _rect;
		private readonly List<Action> _plots = new List<Action>();
		private static Texture2D _white;

		public void SetLims(Vector2 x, Vector2 y)
		{
			_xLims = x;
			_yLims = y;
		}

		public void SetRect(Rect screenRect, bool clearPlots)
		{
			_rect = screenRect;
			if (clearPlots)
				_plots.Clear();
		}

		public Rect GetRect() => _rect;

		private Vector2 ToScreen(float x, float y)
		{
			// Y is flipped because screen y grows downward: with y limits (0,10) and a rect at y
			// 100 with height 50, y=10 maps to 100 and y=0 to 150. InverseLerp clamps, so points
			// outside the limits land on the rect's edge.
			return new Vector2(_rect.x + Mathf.InverseLerp(_xLims.x, _xLims.y, x) * _rect.width, _rect.yMax - Mathf.InverseLerp(_yLims.x, _yLims.y, y) * _rect.height);
		}

		private static void Dot(Vector2 centre, float size, Color color)
		{
			// Created on first draw and shared by every plotter.
			if (_white == null)
			{
				_white = new Texture2D(1, 1);
				_white.SetPixel(0, 0, Color.white);
				_white.Apply();
			}

			GUI.color = color;
			GUI.DrawTexture(new Rect(centre.x - size / 2, centre.y - size / 2, size, size), _white);
			// Reset so later GUI drawing is not tinted.
			GUI.color = Color.white;
		}

		private static void Segment(Vector2 from, Vector2 to, float width, Color color)
		{
			// Dots are spaced no more than the width apart, and at least 2 pixels apart: a
			// 10-pixel segment of width 2 takes 5 steps, which is 6 dots counting both ends.
			var steps = Mathf.Max(1, Mathf.CeilToInt(Vector2.Distance(from, to) / Mathf.Max(width, 2f)));
			for (var i = 0; i <= steps; i++)
				Dot(Vector2.Lerp(from, to, i / (float)steps), width, color);
		}

		public void Line(float[] xs, float[] ys, Color[] colors, float[] widths)
		{
			_plots.Add(() =>
			{
				// Segment i takes the width and colour of its end point i, so entry 0 of widths
				// and colors is not used here.
				for (var i = 1; i < xs.Length; i++)
					Segment(ToScreen(xs[i - 1], ys[i - 1]), ToScreen(xs[i], ys[i]), widths[i], colors[i]);
			});
		}

		public void Line(float x, float height, Color color, float width)
		{
			// A vertical bar from the lower y limit, rising by height graph units.
			_plots.Add(() => Segment(ToScreen(x, _yLims.x), ToScreen(x, _yLims.x + height), width, color));
		}

		public void LineOfCrosses(float[] xs, float[] ys, Color[] colors, float[] widths)
		{
			_plots.Add(() =>
			{
				for (var i = 0; i < xs.Length; i++)
				{
					var p = ToScreen(xs[i], ys[i]);
					var arm = widths[i] * 2;
					Segment(p - new Vector2(arm, arm), p + new Vector2(arm, arm), widths[i], colors[i]);
					Segment(p + new Vector2(-arm, arm), p + new Vector2(arm, -arm), widths[i], colors[i]);
				}
			});
		}

		public void Squares(float[] xs, float[] ys, Color[] colors, float[] widths, float[] sizes, Action[] onClick)
		{
			_plots.Add(() =>
			{
				for (var i = 0; i < xs.Length; i++)
				{
					var p = ToScreen(xs[i], ys[i]);
					Dot(p, sizes[i], colors[i]);
					// An invisible button over the square makes it clickable; a null onClick entry
					// is skipped.
					if (GUI.Button(new Rect(p.x - sizes[i] / 2, p.y - sizes[i] / 2, sizes[i], sizes[i]), "", GUIStyle.none))
						onClick[i]?.Invoke();
				}
			});
		}

		/// <summary>Draws what was plotted since the last Repaint; a Repaint clears it, as the callers plot anew each update.</summary>
		public void OnGui()
		{
			// Plots run on every GUI event, so the buttons can take clicks, but only a Repaint
			// empties the queue.
			_plots.ForEach(t => t());
			if (Event.current.type == EventType.Repaint)
				_plots.Clear();
		}
	}
}
