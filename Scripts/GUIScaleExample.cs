/*
 * Draws two empty labels in the skin's first custom style, sized by screen width, at the top-left
 * and bottom-right corners.
 */
using UnityEngine;

public class GUIScaleExample : MonoBehaviour {

    // needed for resizing
    public GUISkin guiSkin;
    private float guiRatio;
    private float sWidth;
    private Vector3 GUIsF;

    void Awake() {
        sWidth = Screen.width;
        // Scale against a 480-pixel reference width, e.g. a 960-pixel screen gives 2.
        guiRatio = sWidth / 480f;
        GUIsF = new Vector3(guiRatio, guiRatio, 1f);
    }

    void OnGUI() {        
        // resize UI by standard scale
        GUI.matrix = Matrix4x4.TRS(new Vector3(GUIsF.x, GUIsF.y, 0f), Quaternion.identity, GUIsF);

        GUI.Label(new Rect(20, 20, 160, 40), string.Empty, guiSkin.customStyles[0]);

        //rescale GUI elements
        GUI.matrix = Matrix4x4.TRS(new Vector3(Screen.width - 160 * GUIsF.x, Screen.height - 40 * GUIsF.y, 0f), Quaternion.identity, GUIsF);

        // The origin now sits one scaled box from the corner, so -20 leaves a scaled 20-unit
        // margin.
        GUI.Label(new Rect(-20, -20, 160, 40), string.Empty, guiSkin.customStyles[0]);
    }
}
