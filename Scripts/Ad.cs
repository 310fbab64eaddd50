/*
 * On Android only, loads a Java activity class at startup and calls its static ad setup.
 */
using UnityEngine;

public class Ad : MonoBehaviour {

    public static AndroidJavaClass adMobJavaClass;

	void Start () {
	    if (Application.platform == RuntimePlatform.Android)
      {
        adMobJavaClass = new AndroidJavaClass("com.SolsaRex.Navelize.MainActivity");
        adMobJavaClass.CallStatic("setupAdsStatic");
      }
	}

}
