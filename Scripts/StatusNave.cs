using UnityEngine;
using System.Collections;

[System.Serializable]
public class StatusNave : MonoBehaviour
{

	public float vida = 100;
	public float maxVida = 100;
	public int vidas = 3;
	int pontos = 0;
	ControlaNave controlaNave; //Representa o componente de controle da nave
	AtaqueNave ataqueNave; //Representa o componente de ataque da nave
	Vector3 posInicial; //Posicao inicial da nave, usada sempre que ela reiniciar ou reposicionar
	//Camera da cena para controlar a posição do som da explosão
	public Transform gameCamera;
	public AudioClip somReparo;
	//Precisamos atribuir explosoes diferentes para cada nave, entao, cada componnte nova nave deve ter suas explosoes
	public GameObject explosaoDisco;
	public GameObject naveQuebrada;
	public AudioClip somDaExplosao; //Som da explosao da nave.
	Opcoes opcScript;
	
	public virtual void Awake()
	{
		controlaNave = GetComponent(typeof(ControlaNave)) as ControlaNave;
		ataqueNave = GetComponent(typeof(AtaqueNave)) as AtaqueNave;
		posInicial = transform.position;
		opcScript = FindObjectOfType(typeof(Opcoes)) as Opcoes;
	}
	
	/// <summary>
	/// Each hit subtracts dano, vibrates if the options allow it, and only plays the repair alarm
	/// while 0 &lt; vida &lt;= 30. For example, 40 minus 15 leaves 25 and sounds the alarm.
	/// Hits while vida is 0, until Morre respawns the ship, are ignored.
	/// </summary>
	public virtual void AplicaDano(float dano){
		if (vida <= 0) return; //Já morreu: só perde uma vida
		vida -= dano;
		if (opcScript.Vibrar())
			Handheld.Vibrate(); //Faz com que o aparelho vibre
		//Vida NEGATIVA significa que jogador perde vida e MORRE.
		if (vida <= 0)
		{
			// Clamped to zero so the HUD never shows negative health. The life is lost here,
			// before the coroutine starts, so Morre sees the updated count.
			vida = 0;
			vidas--; // Perde uma vida
			StartCoroutine(Morre());
		}
		else if(vida <=30) //Caso vida seja menor que trinta, nave emite alarme de reparo
			AudioSource.PlayClipAtPoint(somReparo, gameCamera.position);	
	}
	
	/// <summary>
	/// Runs over about two seconds. Control and shooting stay disabled for that whole time, and
	/// only come back if lives remain.
	/// </summary>
	public virtual IEnumerator Morre(){
		//a proxima linha desabilita o controle da nave
		controlaNave.controlavel = false;
		//a proxima linha desabilita os tiros da nave
		ataqueNave.podeAtirar = false;
		//a seguir cria o efeito da explosao
		AudioSource.PlayClipAtPoint(somDaExplosao, gameCamera.position);
		Instantiate(explosaoDisco, transform.position, transform.rotation);
		//a proxima instrucao instancia a nave quebrada, por 2 segundos
		GameObject pedacos = Instantiate(naveQuebrada, transform.position, Quaternion.identity) as GameObject;
		Quaternion rotacaoPedacos = pedacos.transform.rotation;
		Vector3 angulosPedacos = rotacaoPedacos.eulerAngles;
		// Only the Y Euler angle is changed. The other axes of the wreck keep what
		// Quaternion.identity gave them.
		angulosPedacos.y = 180; //Fica de frente para a nave
		rotacaoPedacos.eulerAngles = angulosPedacos;
		pedacos.transform.rotation = rotacaoPedacos;
		Vector3 posicao = transform.position;
		// Moves the ship to y = 10 while the wreck is shown. Afterwards the ship returns to
		// posInicial, the position recorded in Awake.
		posicao.y = 10; //Some ao mergulhar no vulcao
		transform.position = posicao;
		yield return new WaitForSeconds(2);// esta funcao cria uma pausa na execucao, equivale a um wait
		// With lives left, health resets to maxVida and the ship respawns. Otherwise the time and
		// score are saved to PlayerPrefs before the score scene loads.
		if(vidas>0){
			vida = maxVida; // Reinicia a vida.
			//as duas proximas linhas reposicionam e reativam a nave do jogador.
			transform.position = posInicial;
			controlaNave.controlavel = true;
			ataqueNave.podeAtirar = true;
		}else{ //Se vidas for igual a zero, o jogo acaba
			string tempoDecorrido = (FindObjectOfType(typeof(GUI_Nave)) as GUI_Nave).GetTempoTotal();
			PlayerPrefs.SetString("tempoDecorrido",tempoDecorrido);
			PlayerPrefs.SetInt("pontos",pontos);
			Application.LoadLevel("TelaDePontos");
		}
	}
	
	public virtual float GetVida(){
		return vida;
	}
	
	public virtual int GetVidas(){
		return vidas;
	}
	
	public virtual void AddVida(int qtd) //metodo chamado por outras classes para incrementar vida do player.
	{
		// Health is capped at maxVida. For example, 90 plus 25 with a maximum of 100 gives 100.
		vida += qtd;
		if(vida > maxVida) //Verifica se a vida ao ser repirada passa do limite máximo de vida.
			vida = maxVida;
	}
	
	public virtual void AddPontos(float pts){//metodo chamado por outras classes, adiciona pontos a pontuaçao
		// Fractional points are truncated on every call. For example, 10 plus 2.7 stores 12.
		pontos = (int)(pontos+pts);
	}
	
	public virtual float GetPontos(){//metodo chamado por outras classes, retorna a quantidade de pontos.
		return pontos;
	}

}
