/// <summary>
/// A pickup that adds health or ammo to the player when touched, plus optional points.
/// </summary>
[System.Serializable]
public class ItemDePegar : UnityEngine.MonoBehaviour {
	public UnityEngine.Color corDaEsfera;
	public float velocidadeDeRotacao = 0.25f;
	
	//===============================================================//
	// Caso true then item é Vida, caso false é Munição.
	//===============================================================//
	public bool tipoVida;
	
	//===============================================================//
	// Tipo de arma para adicionar valor > 0 de munição.
	//===============================================================//
	public Armas tipoArma;
	
	//===============================================================//
	// Vai ser somado a vida do player ou a munição da arma em
	// quantidade respectivamente.
	//===============================================================//
	public int quantidade;
	
	public UnityEngine.AudioClip som;
	public UnityEngine.AudioClip somAviso;
	
	//===============================================================//
	// A posição em que a câmera se encontra.
	//===============================================================//
	public UnityEngine.Vector3 posicaoDaCamera;
	
	//===============================================================//
	// Caso aumente ou diminua os pontos do player
	//===============================================================//
	public int pontos = 0;

	public virtual void  Start (){
		// Alpha is forced to half whatever was set in the Inspector.
		corDaEsfera.a = 0.5f;
		renderer.material.color = corDaEsfera;
	}
	
	//===============================================================//
	// Efeito no shader de ser iluminado constantemente
	//===============================================================//
	public virtual void  FixedUpdate (){
		// Scrolls the texture offset with time to fake the glow; it uses Time.time, so the scroll
		// stops while paused.
		float offset = UnityEngine.Time.time * velocidadeDeRotacao;
		renderer.material.mainTextureOffset = new UnityEngine.Vector2(offset, offset);
	}
	
	//===============================================================//
	// Quando o player pegar o item
	//===============================================================//
	public virtual void  OnTriggerEnter(UnityEngine.Collider c){
		// Only the Player tag counts; the StatusNave or AtaqueNave is then taken from that same
		// object.
		if(c.gameObject.CompareTag("Player")){
			if(tipoVida){
				StatusNave sn = (StatusNave) c.gameObject.GetComponent(typeof(StatusNave));
				sn.AddVida(quantidade);
			}else{
				AtaqueNave an = (AtaqueNave) c.gameObject.GetComponent(typeof(AtaqueNave));
				an.AddMunicao(tipoArma, quantidade);
			}
			((StatusNave) UnityEngine.Object.FindObjectOfType(typeof(StatusNave))).AddPontos(pontos);
			// Sounds play at a fixed point, since this object is destroyed right after and could
			// not hold an AudioSource.
			UnityEngine.AudioSource.PlayClipAtPoint( som, posicaoDaCamera );
			UnityEngine.AudioSource.PlayClipAtPoint( somAviso, posicaoDaCamera );
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
