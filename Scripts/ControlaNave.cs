[System.Serializable]
public class ControlaNave : UnityEngine.MonoBehaviour {
	//===============================================================//
	// Script após de controlar todo o(s) movimento(s) da nave
	//
	// Valores englobando o eixo X
	// esquerda -5,7
	// direita 5,7
	//===============================================================//
	public float velocidade = 15f;
	public bool controlavel = true;
	/// <summary>
	/// Static x bounds shared with GUI_Nave, which checks them before each move request.
	/// </summary>
	public static float limiteEsquerdo = -5.7f;
	public static float limiteDireito = 5.7f;
	/// <summary>
	/// Set by Movimentar and cleared after each Update, so movement only lasts while a caller keeps
	/// asking every frame.
	/// </summary>
	bool movimentar;
	UnityEngine.Vector3 eixo = UnityEngine.Vector3.zero;
	UnityEngine.CharacterController cc;
	UnityEngine.Transform conjunto;
	public int rotEsquerda = 20;
	public int rotDireita = 340;
	public UnityEngine.Quaternion rotacaoInicial;
	
	// Inicia variáveis
	public virtual void  Awake (){
		cc = (UnityEngine.CharacterController) GetComponent(typeof(UnityEngine.CharacterController));
		conjunto = transform.FindChild("conjunto");
		rotacaoInicial = UnityEngine.Quaternion.identity;
	}
	
	public virtual void  Update (){
		// Se a nave for controlável e o bool de movimentação for true,
		// então é feita uma movimentação horizontal.
		if(controlavel && movimentar){
			// eixo is in local space; TransformDirection turns it to world space so a rotated ship
			// still slides along its own side axis.
			UnityEngine.Vector3 direcionado = transform.TransformDirection(eixo);
			direcionado *= velocidade;
            cc.Move(direcionado * UnityEngine.Time.deltaTime);
		}
		// Método que anima a nave
		Animar();
		
		// Após a movimentação sempre o valor do bool para false.
		// Se ao próximo update nenhum chamou o método de movimentação
		// para true, a nave deve permanecer em repouso.
		if(movimentar) movimentar = false; else eixo = UnityEngine.Vector3.zero;
	}
	
	// Stage os valores para serem movidos no método Update()
	public virtual void  Movimentar( UnityEngine.Vector3 direcaoMovimento){
		eixo = direcaoMovimento;
		movimentar = true;
	}
	
	// Método reponsável por chamar a animação adequada
	// se a nave estiver em repouso ou se movimentando.
	public virtual void  Animar(){
	    // eixo is cleared in Update once no move is asked, so after release only Desacelerar pulls
	    // the tilt back to level.
	    if(!(eixo.x <= 0)) CurvarDireita();
	    if(!(eixo.x >= 0)) CurvarEsquerda();
	    
	    if(!movimentar) Desacelerar();
	}
	
	// Rotaciona parte da nave para a esquerda
	public virtual void  CurvarEsquerda(){
		UnityEngine.Quaternion rotacaoAtual = rotacaoInicial;
		UnityEngine.Vector3 eulerAngles = rotacaoAtual.eulerAngles;

		eulerAngles.z = rotEsquerda;
		
		rotacaoAtual.eulerAngles = eulerAngles;
		
		// Slerp with deltaTime*3 moves a fraction of the rest of the way each frame, an eased
		// approach that never quite lands.
		conjunto.rotation = UnityEngine.Quaternion.Slerp(conjunto.rotation, rotacaoAtual, UnityEngine.Time.deltaTime*3);
	}
	
	// Rotaciona parte da nave para a direita
	public virtual void  CurvarDireita(){
		UnityEngine.Quaternion rotacaoAtual = rotacaoInicial;
		UnityEngine.Vector3 eulerAngles = rotacaoAtual.eulerAngles;

		eulerAngles.z = rotDireita;
		
		rotacaoAtual.eulerAngles = eulerAngles;

		conjunto.rotation = UnityEngine.Quaternion.Slerp(conjunto.rotation, rotacaoAtual, UnityEngine.Time.deltaTime*3);
	}
	
	//===============================================================//
	// Acjusta as posições da nave quando parada.
	//===============================================================//
	public virtual void  Desacelerar(){
		// Factor 9 against 3 for tilting, so the ship levels out about three times faster than it
		// banks.
		conjunto.rotation = UnityEngine.Quaternion.Slerp(conjunto.rotation, UnityEngine.Quaternion.identity, UnityEngine.Time.deltaTime*9);
	}
}
