/*
 * Launches a projectile along its tilted local Y axis and destroys it after five seconds. On
 * trigger contact it starts damage on meteorites and satellites.
 */
using UnityEngine;
using System.Collections;

public class Projetil : MonoBehaviour {
	public float velocidade=20f;
	public float dano=100f;
	public bool persistente;

	//metodos unity
	public IEnumerator Start(){
		// Adds 90 degrees around X before launch, so the local Y velocity below follows the tilted
		// orientation.
		float tX = transform.rotation.eulerAngles.x+90;
		Quaternion auxRot = transform.rotation;
		Vector3 eulerRot = auxRot.eulerAngles;
		eulerRot.x = tX;
		auxRot.eulerAngles = eulerRot;
		transform.rotation = auxRot;
		
		rigidbody.velocity = transform.TransformDirection(new Vector3(0, velocidade, 0));
		yield return new WaitForSeconds(5);
		Destroy(gameObject);
	}
	//metodos
	public float GetDano(){return dano;}
	
	//sistema de colisao provisorio
	public void OnTriggerEnter(Collider c){
		if(c.gameObject.tag == "Meteorito" || c.gameObject.tag == "Satelite") ((Obstaculo) c.gameObject.GetComponent(typeof(Obstaculo))).StartCoroutine(((Obstaculo) c.gameObject.GetComponent(typeof(Obstaculo))).AplicaDano(dano));
		// A non-persistent projectile is destroyed on any trigger contact except drops, including
		// objects it does not damage.
		if(!persistente && c.gameObject.tag != "Drops") Destroy(gameObject);
	}
}
