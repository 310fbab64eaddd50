/// <summary>
/// Destroys its whole GameObject in Start, so the object is gone after its first frame.
/// </summary>
[System.Serializable]
public class DestroiItensPrecarregar : UnityEngine.MonoBehaviour {
	public virtual void  Start (){
		UnityEngine.Object.Destroy(gameObject);
	}
}
