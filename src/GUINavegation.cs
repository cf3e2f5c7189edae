/*
 * Draws four buttons centred along the top edge that load the game, settings, scores and about
 * scenes. The game scene's name is "Game" followed by GUISettingss.selectionTable. Each frame,
 * while in full screen, it switches back to a window.
 */
using UnityEngine;

[System.Serializable]
public class GUINavegation : MonoBehaviour
{
	public virtual  void  OnGUI (){
		if (GUI.Button(new Rect(Screen.width / 2 - 150, 0, 75, 20), "Game")){
			GUIAbout.coincharged = false;
			Application.LoadLevel("Game"+GUISettingss.selectionTable);
		}
		if (GUI.Button(new Rect(Screen.width / 2 - 75, 0, 75, 20), "Settings"))
			Application.LoadLevel("Settings");
		if (GUI.Button(new Rect(Screen.width / 2, 0, 75, 20), "Scores"))
			Application.LoadLevel("Scores");
		if (GUI.Button(new Rect(Screen.width / 2 + 75, 0, 75, 20), "About"))
			Application.LoadLevel("About");
	}
	public virtual  void  Update (){
		// The big window's height is the screen height minus 40, capped at 900, and its width is
		// two thirds of that. For example, a 1080 screen gives 600x900, and an 800 screen gives
		// 506x760 after integer division. The small window is always 400x600.
		if (Screen.fullScreen)
			if (GUISettingss.bigWindow)
				if (Screen.currentResolution.height - 40 > 900)
					Screen.SetResolution(600, 900, false);
				else
					Screen.SetResolution((Screen.currentResolution.height - 40) * 6 / 9, Screen.currentResolution.height - 40, false);
			else
				Screen.SetResolution(400, 600, false);
	}
	public virtual  void  Main (){
	}
}
