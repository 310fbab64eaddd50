/*
 * Handles an obstacle: gives it a random look on spawn, damages the player on contact, and loses
 * resistance when projectiles start AplicaDano. Each hit awards points, and when resistance
 * reaches zero the obstacle explodes and may drop an item.
 */
using UnityEngine;
using System.Collections;

public class Obstaculo : MonoBehaviour {
	public float dano=100;
	public int resistencia=200;
	public int pontos = 10;
	public ParticleEmitter explosao;
	public float delayDoDestroy=0.1f;
	private DropaItem[] dropaItem;
	//eventos unity
	public void Start(){
		dropaItem = gameObject.GetComponents<DropaItem>();
		if(gameObject.tag == "Meteorito"){
			int rotacao = Random.Range(0,360);
			Quaternion rotAtual = transform.rotation;
			Vector3 eulers = rotAtual.eulerAngles;
			eulers.z = rotacao;
			rotAtual.eulerAngles = eulers;
			transform.rotation = rotAtual;
			
			// Random animation speed per instance, between 0.3 and 0.8.
			animation["meteorito"].speed = Random.Range(0.3f, 0.8f);
		}
		if(gameObject.tag == "Satelite"){
			float rZ = Random.rotation.z;
			Quaternion rotAtual = transform.rotation;
			rotAtual.z = rZ;
			transform.rotation = rotAtual;
		}
	}

	
	public void OnCollisionEnter(Collision c){
		if(c.gameObject.tag == "Player"){
			c.gameObject.SendMessage("AplicaDano", dano);
			Explode();
			Destroy(gameObject);
		}
	}
	
	/// <summary>
	/// Started as a coroutine by Projetil; renderers are tinted blue for delayDoDestroy seconds and
	/// then set back to white.
	/// </summary>
	public IEnumerator AplicaDano(float d){ 
		foreach (Component componente in gameObject.GetComponentsInChildren(typeof(Renderer))){
			if(resistencia <= 0) continue;
	        ((Renderer)componente).material.color = Color.blue;
	    }
		resistencia -= (int)d;
		// Points are awarded on every hit, not only on the one that destroys the obstacle.
		GameObject.FindWithTag("Player").SendMessage("AddPontos",pontos);
		if(resistencia <= 0){
			
			Explode();
			if(dropaItem.Length > 0){
				//sorteiando os itens
				int sorteio = Random.Range(0,50);
				Debug.Log(sorteio);
				if(sorteio >= 35){
					Debug.Log("entrou1");
					if(sorteio >= 45){
						Debug.Log("entrou2");
						if(sorteio >= 46)dropaItem[0].Dropar();
						else dropaItem[1].Dropar();
					}else{
						dropaItem[2].Dropar();
					}
				}
			}
			Destroy(gameObject);
		}
		yield return new WaitForSeconds(delayDoDestroy); 
        foreach (Component componente in gameObject.GetComponentsInChildren(typeof(Renderer)))
	        ((Renderer)componente).material.color = Color.white;
	}
	//metodos
	public void Explode(){
		Instantiate(explosao, transform.position, Quaternion.identity);
	}
}
