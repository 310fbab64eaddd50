/// <summary>
/// Draws an immediate-mode button panel that drives a Rotacionar component on the same GameObject.
/// One button toggles rotation, five choose an axis through SetEixo, and a corner button quits the
/// application.
/// </summary>
[UnityEngine.ExecuteInEditMode]
[System.Serializable]
public class GUI_Menu : UnityEngine.MonoBehaviour {
	Rotacionar sr;
	
	public virtual void  Start (){
		sr = (Rotacionar) GetComponent(typeof(Rotacionar));
	}
	
	public virtual void  OnGUI (){
		// Buttons are placed by offsets from the screen centre: x = width/2 - 50 with width 100
		// centres this one.
		if(UnityEngine.GUI.Button(new UnityEngine.Rect( (UnityEngine.Screen.width/2)-50, 30, 100, 30), "Rotacionar")) {
			sr.ToggleRotacionar();
		}
		
		if(UnityEngine.GUI.Button(new UnityEngine.Rect( (UnityEngine.Screen.width/2)-105, 70, 100, 30), "Up")) {
			sr.SetEixo(UnityEngine.Vector3.up);
		}
		
		if(UnityEngine.GUI.Button(new UnityEngine.Rect( (UnityEngine.Screen.width/2)+5, 70, 100, 30), "Forward")) {
			sr.SetEixo(UnityEngine.Vector3.forward);
		}
		
		if(UnityEngine.GUI.Button(new UnityEngine.Rect( (UnityEngine.Screen.width/2)+110, 70, 100, 30), "Right")) {
			sr.SetEixo(UnityEngine.Vector3.right);
		}
		
		if(UnityEngine.GUI.Button(new UnityEngine.Rect( (UnityEngine.Screen.width/2)-210, 70, 100, 30), "Left")) {
			sr.SetEixo(UnityEngine.Vector3.left);
		}
		
		if(UnityEngine.GUI.Button(new UnityEngine.Rect( (UnityEngine.Screen.width/2)-50, 110, 100, 30), "Down")) {
			sr.SetEixo(UnityEngine.Vector3.down);
		}
		
		// This button sits 110 px from the right edge and 40 px from the bottom. Application.Quit
		// does nothing inside the editor.
		if(UnityEngine.GUI.Button(new UnityEngine.Rect( UnityEngine.Screen.width-110, UnityEngine.Screen.height-40, 100, 30), "Sair")) {
			UnityEngine.Application.Quit();
		}
	}
}
