/*
 * Keeps recent critical-hit notices newest first and draws up to five as icons on a ring around a
 * screen point, over a full-screen background. Each DisplayCrits call first drops notices whose
 * time has passed. It must run inside a GUI pass and resets GUI.color when done.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SeltaVel.Core.Enumerations;
using SeltaVel.Core.Help;
using SeltaVel.Core.ResourceAccess;
using SeltaVel.Ui.Resources;
using UnityEngine;

namespace SeltaVel.Ui.Special.InfoStore;

public static class CritStore
{
	public static object LOCK = new object();

	public static List<CritSnippet> Crits = new List<CritSnippet>();

	public static int CritCount => Crits.Count;

	public static TexLoader CritReflect = new TexLoader("R_Crits/reflected");

	public static TexLoader CritCramAccuracy = new TexLoader("R_Crits/cramaccuracy");

	public static TexLoader CritApsAccuracy = new TexLoader("R_Crits/apsaccuracy");

	public static TexLoader CritPenetrateShield = new TexLoader("R_Crits/penetrateshield");

	public static TexLoader CritInternalExplosionAvoid = new TexLoader("R_Crits/internalexplosion");

	public static TexLoader LamAccuracy = new TexLoader("R_Crits/lamaccuracy");

	public static void AddCritical(CritSnippet newCrit)
	{
		// Inserted first, so the five drawn are the most recent.
		Crits.Insert(0, newCrit);
	}

	public static void DisplayCrits(int inBy, int downBy)
	{
		Crits.RemoveAll((CritSnippet t) => t.Until.Happened);
		SO_InfoStore infoStore = R_Ui.SO_InfoStore.Get();
		if (CritCount > 0)
		{
			// Background opacity is half the strongest notice's alpha.
			GUI.color = new Color(1f, 1f, 1f, Crits.Max((CritSnippet t) => t.Alpha) * 0.5f);
			GUI.Label(new Rect(0f, 0f, Screen.width, Screen.height), "", infoStore.CriticalBackground);
			int maxCrits = 5;
			// 360 / 6 = 60 degrees, so five icons sit at 0, 60, 120, 180 and 240 degrees and the
			// 300-degree slot stays empty.
			int angleStep = 360 / (maxCrits + 1);
			float halfSize = 8f;
			int radius = 20;
			for (int i = 0; i < Mathf.Min(maxCrits, CritCount); i++)
			{
				// Rotating (0, 0, 20) about Y and reading x and −z puts slot 0 20 pixels above the
				// point, with each later slot 60 degrees clockwise; slot 1 lands about 17.3 right
				// and 10 up.
				Vector3 offset = Quaternion.Euler(0f, angleStep * i, 0f) * new Vector3(0f, 0f, radius);
				Vector2 center = new Vector2(offset.x + inBy, downBy - offset.z);
				GUI.color = new Color(1f, 1f, 1f, Crits[i].Alpha);
				// A type without a case still uses a slot but draws nothing there.
				switch (Crits[i].Type)
				{
				case CriticalType.NonPenetration:
					GUI.DrawTexture(new Rect(center.x - halfSize, center.y - halfSize, 2f * halfSize, 2f * halfSize), CritReflect.Get());
					break;
				case CriticalType.BracingApsAccuracy:
					GUI.DrawTexture(new Rect(center.x - halfSize, center.y - halfSize, 2f * halfSize, 2f * halfSize), CritApsAccuracy.Get());
					break;
				case CriticalType.BracingCramAccuracy:
					GUI.DrawTexture(new Rect(center.x - halfSize, center.y - halfSize, 2f * halfSize, 2f * halfSize), CritCramAccuracy.Get());
					break;
				case CriticalType.MajorHit:
					GUI.DrawTexture(new Rect(center.x - halfSize, center.y - halfSize, 2f * halfSize, 2f * halfSize), CritPenetrateShield.Get());
					break;
				case CriticalType.BlowOutHit:
					GUI.DrawTexture(new Rect(center.x - halfSize, center.y - halfSize, 2f * halfSize, 2f * halfSize), CritInternalExplosionAvoid.Get());
					break;
				case CriticalType.BracingLamAccuracy:
					GUI.DrawTexture(new Rect(center.x - halfSize, center.y - halfSize, 2f * halfSize, 2f * halfSize), LamAccuracy.Get());
					break;
				}
			}
			GUI.color = Color.white;
		}
	}
}
