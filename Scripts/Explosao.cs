using System.Collections;

[System.Serializable]
public class Explosao : UnityEngine.MonoBehaviour {
    UnityEngine.ParticleEmitter emissor;
	
	public virtual void  Awake (){
		emissor = (UnityEngine.ParticleEmitter) GetComponent(typeof(UnityEngine.ParticleEmitter));
	}
	
	/// <summary>
	/// Emits for 0.5 s, then waits maxEnergy so the last particles live out their life before the
	/// object goes.
	/// </summary>
	public virtual IEnumerator  Start (){
		//Verifica se existe o sistema de partículas
		if(emissor){
			emissor.emit = true;
			yield return new UnityEngine.WaitForSeconds(0.5f);
			emissor.emit = false;
			//Aguarda até a última particula sumir
			yield return new UnityEngine.WaitForSeconds(emissor.maxEnergy);
			//Destroi o objeto em que o script está anexo
			UnityEngine.Object.Destroy(gameObject);
		}else{
			print("Particle Emitter não encontrado!");
		}
	}
}
