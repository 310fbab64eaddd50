/// <summary>
/// Destroys any object whose collision with this one begins.
/// </summary>
[System.Serializable]
public class DeathZone : UnityEngine.MonoBehaviour {
    public virtual void OnCollisionEnter( UnityEngine.Collision c ) {
	    UnityEngine.Object.Destroy( c.gameObject );
    }
}
