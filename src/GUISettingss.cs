/*
 * Draws the settings page on every OnGUI pass and writes each control's result straight back into
 * static fields, which outlive any scene load. Controls sit at fixed heights in a 300-pixel column
 * centred on the screen.
 */
using UnityEngine;

[System.Serializable]
public class GUISettingss : MonoBehaviour
{
	/// <summary>
	/// These are the defaults until a control changes them. Both volumes run from 0 to 1 through
	/// the sliders, effects first and music second.
	/// </summary>
	public static float volumeFX = 1f;
	public static float volumeBG = 0.5f;
	public static bool muteSound = false;
	public static bool bounceCamera = true;
	public static bool bigWindow = false;
	public static bool topCamera = true;
	public static bool ballTrail = true;
	public static bool fasterBall = false;
	public static int selectionTable = 0;
	public static int selectionPlayers = 0;
	public virtual  void  OnGUI (){
		// Each label sits 150 pixels left of centre, and its slider starts at the centre 5 pixels
		// lower.
		GUI.Label(new Rect(Screen.width / 2 - 150, 40, 150, 20), "Effects Volume");
		volumeFX = GUI.HorizontalSlider(new Rect(Screen.width / 2, 45, 150, 20), volumeFX, 0, 1);
		GUI.Label(new Rect(Screen.width / 2 - 150, 70, 150, 20), "Music Volume");
		volumeBG = GUI.HorizontalSlider(new Rect(Screen.width / 2, 75, 150, 20), volumeBG, 0, 1);
		muteSound = GUI.Toggle(new Rect(Screen.width / 2 - 150, 110, 300, 20), muteSound, "Sound Off");
		bounceCamera = GUI.Toggle(new Rect(Screen.width / 2 - 150, 135, 300, 20), bounceCamera, "Bouncing Camera");
		fasterBall = GUI.Toggle(new Rect(Screen.width / 2 - 150, 160, 300, 20), fasterBall, "Faster Ball");
		bigWindow = GUI.Toggle(new Rect(Screen.width / 2 - 150, 185, 300, 20), bigWindow, "Big Window");
		topCamera = GUI.Toggle(new Rect(Screen.width / 2 - 150, 210, 300, 20), topCamera, "Top Camera");
		ballTrail = GUI.Toggle(new Rect(Screen.width / 2 - 150, 235, 300, 20), ballTrail, "Ball Trail");
		GUI.Label(new Rect(Screen.width / 2 - 150, 270, 150, 20), "Table");
		// Selection indexes count from 0: selectionTable 0 is "Table 1" and 1 is "Table 2";
		// selectionPlayers 0 is one player and 1 is two.
		selectionTable = GUI.SelectionGrid(new Rect(Screen.width / 2 - 150, 295, 300, 20), selectionTable, new string[] { "Table 1", "Table 2" }, 2);
		GUI.Label(new Rect(Screen.width / 2 - 150, 330, 150, 20), "Players");
		selectionPlayers = GUI.SelectionGrid(new Rect(Screen.width / 2 - 150, 355, 300, 20), selectionPlayers, new string[] { "1 Player", "2 Players" }, 2);
	}
	public virtual  void  Main (){
	}
}
