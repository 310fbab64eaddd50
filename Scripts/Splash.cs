/*
 * Shows a splash background for two seconds with screen sleep disabled, then loads the main menu.
 */
using UnityEngine;
using System.Collections;

public class Splash : MonoBehaviour {
	public GUIStyle background;
	
	//eventos unity
	public IEnumerator Start(){
		// A value of -1 is SleepTimeout.NeverSleep, which keeps the display on.
		Screen.sleepTimeout = -1;
		yield return new WaitForSeconds(2);
		Application.LoadLevel("MainMenu");
	}
	
	public void OnGUI(){
		// Draws a centered area twice the screen height in width; at 1280 by 800 it is 1600 wide
		// and starts at x -160.
		GUI.Label(new Rect((Screen.width - Screen.height * 2) * 0.5f, 0, Screen.height * 2, Screen.height), "", background);
	}
}
