/*
 * Tracks ammunition per weapon in an array indexed by the Armas enum and fires shots as
 * coroutines. Awake sizes the array and seeds its counts from inspector fields. Disparar spends
 * ammunition and limits the fire rate through podeAtirar. GetMunicao and AddMunicao read and add
 * to the counts, and the HUD and pickups use them.
 */
using System.Collections;

[System.Serializable]
public class AtaqueNave : UnityEngine.MonoBehaviour {
    public UnityEngine.Rigidbody projetil;
    public UnityEngine.Rigidbody projetilDuplo;
    public UnityEngine.Rigidbody ondaSonica;
	public int municaoVerde;
	public int municaoSonica;
	
	public float intervaloDeTiro = 0.2f;
	
	public int[] naveArmas;
	
	public UnityEngine.AudioClip somTiro;
	public UnityEngine.AudioClip somTiroDuplo;
	public UnityEngine.AudioClip somTiroEspecial;
		
	ControlaNave controlaNave;
	public bool podeAtirar = true;
	


	public virtual void  Awake (){
		controlaNave = (ControlaNave) GetComponent(typeof(ControlaNave));
		
		naveArmas = new int[(int) Armas.TOTAL];
		
		foreach(int a in naveArmas) naveArmas[a] = 0;
		
		// These three writes need VERDE, SONICA and VERMELHA below TOTAL, the array's size.
		naveArmas[(int) Armas.VERDE] = municaoVerde;
		naveArmas[(int) Armas.SONICA] = municaoSonica;
		naveArmas[(int) Armas.VERMELHA] = 1;
	}
	
	public virtual IEnumerator Disparar(Armas arma){
		// Both checks must pass. A weapon with a count of 0 does nothing, and the coroutine ends
		// at once without waiting.
		if(podeAtirar && naveArmas[(int) arma] > 0){
			// This is cleared before the wait, so touches during the interval are refused.
			podeAtirar = false;
			UnityEngine.Vector3 pos = transform.position;
			pos.z = pos.z + 5;
			
			// Stopping first lets the new clip cut off a shot sound that is still playing.
			transform.audio.Stop();
			
			switch(arma){
				case Armas.VERMELHA:
				transform.audio.clip = somTiro;
				UnityEngine.Object.Instantiate(projetil, pos, transform.rotation);
				break;
				case Armas.SONICA:
				transform.audio.clip = somTiroEspecial;
				UnityEngine.Object.Instantiate(ondaSonica, pos, transform.rotation);
				break;
				case Armas.VERDE:
				transform.audio.clip = somTiroDuplo;
				UnityEngine.Object.Instantiate(projetilDuplo, pos, transform.rotation);
				break;
			}
			
			
			transform.audio.Play();
			
			// VERMELHA is never decremented, so the 1 set in Awake keeps it firing forever.
			if(arma != Armas.VERMELHA) naveArmas[(int) arma] -= 1;
			
			yield return new UnityEngine.WaitForSeconds(intervaloDeTiro);
			
			// If the ship is not controllable when the interval ends, podeAtirar stays false and
			// every later Disparar is refused until something sets it back.
			if(controlaNave.controlavel) podeAtirar = true;
			
		}
	}
	
	public virtual void  DisparaOndaSonica(){
		UnityEngine.Vector3 pos = transform.position;
		pos.z = pos.z + 5;
		UnityEngine.Object.Instantiate(ondaSonica, pos, transform.rotation);
	}
	
	public virtual int  GetMunicao(Armas arma){	return naveArmas[(int) arma]; }
	
	/// <summary>
	/// The sum has no cap. A negative qtd subtracts.
	/// </summary>
	public virtual void AddMunicao(Armas arma, int qtd){ naveArmas[(int) arma] += qtd; }
}
