/*
 * Plays the explosion animation on start and destroys its own object one second later.
 */
using UnityEngine;
using System.Collections;

public class NaveQuebrada : MonoBehaviour {
	//metodos unity
	public void Start(){StartCoroutine(Animar());}
	
	//metodos
	public IEnumerator Animar(){
		animation.Play("explosao");
		yield return new WaitForSeconds(1f);
		Destroy(gameObject);
	}
}
