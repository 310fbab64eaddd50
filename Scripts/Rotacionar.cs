/*
 * Rotates its object at 5 degrees per second around a settable axis, up by default, only while
 * toggled on; rotation starts off.
 */
using UnityEngine;

public class Rotacionar : MonoBehaviour {
	private bool rotacionar;
	private Vector3 eixo;
	//metodos unity
	public void Start () {
		eixo = Vector3.up;
	}
	
	public void Update () {
		if(rotacionar)
			transform.Rotate(eixo, 5 * Time.deltaTime);
	}
	//metodos
	public void SetEixo(Vector3 e){ eixo = e; }
	public void ToggleRotacionar(){rotacionar = !rotacionar;}
}
