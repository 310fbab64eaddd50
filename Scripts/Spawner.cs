/*
 * After a random start delay, spawns obstacles at random X positions between the ship limits and
 * picks each type by a weighted draw. Their launch speed rises over time, which also shortens the
 * spawn interval.
 */
using UnityEngine;
using System.Collections;

public class Spawner : MonoBehaviour {
	public Rigidbody meteorito,meteoritoMaior,satelite;
	public bool emitindo;
	public float velocidadeInicial = 10;
	public float velocidadeMaxima = 100;
	private float velocidade,tempoInicial;
	
	//metodos unity
	public IEnumerator Start () {
		// The integer Range excludes 2, so the delay is 0 or 1 second.
		yield return new WaitForSeconds(Random.Range(0,2));
		tempoInicial = Time.time;
		velocidade = velocidadeInicial;
		StartCoroutine(Emitir());
		StartCoroutine(AumentaVelocidade());
	}
	
	//metodos
	public IEnumerator Emitir(){
		// emitindo is checked only at the top of each loop, so clearing it stops spawning after
		// the current wait.
		while(emitindo){
			Vector3 posicao = transform.position;
			posicao.x = Random.Range(ControlaNave.limiteEsquerdo,ControlaNave.limiteDireito);
			transform.position = posicao;
			// Re-rolls X while any collider in layer mask 8 lies within radius 10; the loop does
			// not yield, so it spins in one frame until a free spot is found.
			while(Physics.CheckSphere(transform.position,10,8)){
				posicao = transform.position;
				posicao.x = Random.Range(ControlaNave.limiteEsquerdo,ControlaNave.limiteDireito);
				transform.position = posicao;
			}
			// Over 0 to 49: 46 to 49 gives a satellite, 36 to 45 a large meteorite, and 0 to 35 a
			// small meteorite.
			int sorteio = Random.Range(0,50);
			Rigidbody objeto=null;
			if(sorteio > 45) objeto = (Rigidbody)Instantiate(satelite, transform.position,transform.rotation);
			else if(sorteio > 35) objeto = (Rigidbody)Instantiate(meteoritoMaior, transform.position,transform.rotation);
			else objeto = (Rigidbody)Instantiate(meteorito, transform.position,transform.rotation);
			objeto.velocity = transform.TransformDirection(new Vector3(0, 0, velocidade));
			// The interval shrinks as speed grows: speed 10 waits 10 seconds, and speed 100 waits
			// 1 second.
			float intervalo = 100/velocidade;
			if(intervalo > 0)yield return new WaitForSeconds(intervalo);
		}
	}
	
	public IEnumerator AumentaVelocidade(){
		while(true){
			// Speed rises by 1 every 3 seconds, up to velocidadeMaxima.
			yield return new WaitForSeconds(3);
			if(velocidade < velocidadeMaxima) velocidade+=1;
		}
	}
}
