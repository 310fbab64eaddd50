[System.Serializable]
public class ExplosaoDisco : UnityEngine.MonoBehaviour {
	//===============================================================//
	// Se o valor de tamanhoMaximo for 3x, o cilindro aumentará de
	// tamanho até ser 3x o seu valor de escala inicial.
	//===============================================================//
	public float tamanhoMaximo = 3f;
	//===============================================================//
	// O valor de duracaoDoEfeito é em segundos.
	//===============================================================//
	public float duracaoDoEfeito = 3f;
	float taxaDeAumento;
	float taxaAlfa;
	int tempoInicial;
	
	public virtual void  Awake (){
		// Starts at 0.1 scale; growth is added to this, so tamanhoMaximo is added on top, not a
		// multiplier.
		transform.localScale = new UnityEngine.Vector3(0.1f, 0.1f, 0.1f);
	}
	
	public virtual void  Start (){
		// Per-second rates: with 3 and 3, scale grows 1 per second and alpha falls 1/3 per second,
		// so the effect ends at about 3 s.
		taxaDeAumento = tamanhoMaximo/duracaoDoEfeito;
		taxaAlfa = 1f/duracaoDoEfeito;
		// tempoInicial is not read after this.
		tempoInicial = (int) UnityEngine.Time.time;
	}
	
	public virtual void  Update (){
		//===============================================================//
		// A videira da animação surgiu da minha falta de conhecimento
		// para trabalhar com o componemento de Texture Animation.
		//===============================================================//
		if(transform.renderer.material.color.a > 0){
			float crescer = taxaDeAumento*UnityEngine.Time.deltaTime;
			UnityEngine.Vector3 aumento = new UnityEngine.Vector3(crescer, crescer, crescer);
			transform.localScale += aumento;
			// renderer.material gives this object its own material copy, so fading it leaves other
			// users of the material alone.
			float at = transform.renderer.material.color.a-taxaAlfa*UnityEngine.Time.deltaTime;
			UnityEngine.Color cor = transform.renderer.material.color;
			cor.a = at;
			transform.renderer.material.color = cor;
		}else{
			UnityEngine.Object.Destroy(gameObject);
		}
	}
	
	public virtual void  OnDestroy (){
		print("destruiu");
	}
}
