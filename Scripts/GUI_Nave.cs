/// <summary>
/// Runs the in-game HUD and touch controls for the ship referenced by nave. Awake caches that
/// ship's ControlaNave, AtaqueNave and StatusNave and sizes the button rectangles to the screen.
/// Update turns touches inside those rectangles into Movimentar calls and Disparar coroutines.
/// OnGUI draws the status panel and either the control buttons with ammo counts or the pause menu.
/// pausado, toggled by Escape or the menu, switches between those views, stops touch handling, and
/// freezes time and audio.
/// </summary>
[UnityEngine.ExecuteInEditMode]
[System.Serializable]
public class GUI_Nave : UnityEngine.MonoBehaviour {
	public UnityEngine.GUISkin customSkin;
	public UnityEngine.GameObject nave;
	ControlaNave nc;
	AtaqueNave an;
	StatusNave statusNave;
	UnityEngine.Rect botaoEsquerda;
	UnityEngine.Rect botaoDireita;
	
	UnityEngine.Rect botaoTiro;
	UnityEngine.Rect botaoTiroSecundario;
	UnityEngine.Rect botaoTiroEspecial;
	
	/// <summary>
	/// This holds whole seconds of Time.time at Awake. The clock shown is counted from it.
	/// </summary>
	int tempoInicial;
	int tempo = 0;
	string tempoFormatado;
	bool pausado = false;
	Textos txtScript;
	
	public virtual void  Awake (){
		txtScript = (Textos) UnityEngine.Object.FindObjectOfType(typeof(Textos));
		tempo = 0;
		//Inicia o cronômetro
		tempoInicial = (int) UnityEngine.Time.time;
		
		//Scripts de funcionalidades da nave
		nc = (ControlaNave) nave.GetComponent(typeof(ControlaNave));
		an = (AtaqueNave) nave.GetComponent(typeof(AtaqueNave));
		statusNave = (StatusNave) nave.GetComponent(typeof(StatusNave));
		
		
		// Screens 480 px tall or taller get 128 px and 108 px buttons. Smaller screens get 84 px
		// and 64 px buttons. The rects are set only here, so a later resolution change does not
		// move them.
		if(UnityEngine.Screen.height >= 480){
			botaoEsquerda		= new UnityEngine.Rect(10, UnityEngine.Screen.height-138, 128, 128);
			botaoDireita 		= new UnityEngine.Rect(148, UnityEngine.Screen.height-138, 128, 128);
			botaoTiro 			= new UnityEngine.Rect(UnityEngine.Screen.width-138, UnityEngine.Screen.height-138, 128, 128);
			// The secondary and special buttons sit beside the fire button, one to its left and
			// one above it.
			botaoTiroSecundario = new UnityEngine.Rect(UnityEngine.Screen.width-241, UnityEngine.Screen.height-118, 108, 108);
			botaoTiroEspecial	= new UnityEngine.Rect(UnityEngine.Screen.width-118, UnityEngine.Screen.height-241, 108, 108);
		}else{
			botaoEsquerda		= new UnityEngine.Rect(10, UnityEngine.Screen.height-94, 84, 84);
			botaoDireita 		= new UnityEngine.Rect(100, UnityEngine.Screen.height-94, 84, 84);
			botaoTiro 			= new UnityEngine.Rect(UnityEngine.Screen.width-94, UnityEngine.Screen.height-94, 84, 84);
			botaoTiroSecundario = new UnityEngine.Rect(UnityEngine.Screen.width-160, UnityEngine.Screen.height-74, 64, 64);
			botaoTiroEspecial	= new UnityEngine.Rect(UnityEngine.Screen.width-74, UnityEngine.Screen.height-160, 64, 64);
		}
	}
	
	public virtual void  OnGUI (){
		if(customSkin) UnityEngine.GUI.skin = customSkin;
		
		// Label rects inside the group are relative to its corner at (10, 30).
		UnityEngine.GUI.BeginGroup(new UnityEngine.Rect(10, 30, 172, 130));
			//Painel
			UnityEngine.GUI.Label(new UnityEngine.Rect(0, 0, 172, 130), "", "BGPlayerInfos");
			//Vidas Restantes
			UnityEngine.GUI.Label(new UnityEngine.Rect(23, 95, 36, 20), statusNave.GetVida()+"%", "textoHUD");
			//Vida
			UnityEngine.GUI.Label(new UnityEngine.Rect(6, 76, 24, 20), statusNave.GetVidas().ToString(), "textoHUD");
			//Pontuação
			UnityEngine.GUI.Label(new UnityEngine.Rect(102, 21, 56, 20), FormataPontos(statusNave.GetPontos(), 5), "textoEsquerda");
			//Tempo
			tempo = (int) (UnityEngine.Time.time - tempoInicial);
			// Time.time stops while timeScale is 0, so paused time is not counted. For example,
			// tempo 125 shows as 02:05, and past 99 minutes the minute field just widens.
			tempoFormatado = string.Format("{0:00}:{1:00}", tempo / 60, tempo % 60);
			UnityEngine.GUI.Label(new UnityEngine.Rect(106, 54, 46, 20), tempoFormatado, "textoEsquerda");
		UnityEngine.GUI.EndGroup();
		
		if(!pausado){
			UnityEngine.GUI.Label( botaoEsquerda, "", "btEsquerda");
			UnityEngine.GUI.Label( botaoDireita, "", "btDireita");
	
			UnityEngine.GUI.Label( botaoTiro, "", "btFogo");
			
			// The current ammunition counts are drawn as the text of these buttons.
			UnityEngine.GUI.Label( botaoTiroSecundario, an.GetMunicao(Armas.VERDE).ToString(), "MunicaoMenor");
			UnityEngine.GUI.Label( botaoTiroEspecial, an.GetMunicao(Armas.SONICA).ToString(), "Municao");
		}else{
			// Scales a fixed 1024x600 layout to the real screen, so the pause-menu rects are in
			// those units.
			UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS (UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity, 
			new UnityEngine.Vector3 (UnityEngine.Screen.width / 1024f, UnityEngine.Screen.height / 600f, 1));
			UnityEngine.GUI.Box(new UnityEngine.Rect(0, 0, 1024, 600), "");
			// The group is centred horizontally: 512 - 118 = 394.
			UnityEngine.GUI.BeginGroup(new UnityEngine.Rect((1024/2)-(236/2), 233, 236, 154));
				if(UnityEngine.GUI.Button(new UnityEngine.Rect(0, 0, 235, 62), txtScript.GetTexto(Traducao.VOLTAR_AO_JOGO), "Botao")) {
					PauseToggle();
				}
				
				if(UnityEngine.GUI.Button(new UnityEngine.Rect(0, 82, 235, 62), txtScript.GetTexto(Traducao.VOLTAR_AO_MENU), "Botao")) {
					PauseToggle();
					// Unpausing first puts timeScale back to 1 and unpauses audio, since both are
					// global and would otherwise carry into the loaded scene.
					UnityEngine.Application.LoadLevel("MainMenu");
				}
			UnityEngine.GUI.EndGroup();
		}
	}
	
	public virtual void  Update (){
		//Captura os toques do usuário na tela; pausado, os botões escondidos não os leem.
		for(int i = 0; i < UnityEngine.Input.touchCount && !pausado; i++){
			UnityEngine.Vector2 touchPosition = UnityEngine.Input.GetTouch(i).position;
			// Touch y counts up from the bottom, but GUI rects count down from the top. Flipping y
			// makes Contains compare in GUI space: with height 480, touch y 30 becomes 450.
			touchPosition.y = -touchPosition.y + UnityEngine.Screen.height;
			//===============================================================//
			// Moviementação da nave enquanto o dedo permanece parado
			// dentro da botaoEsquerda ou botaoDireita.
			//===============================================================//
			if(UnityEngine.Input.GetTouch(i).phase == UnityEngine.TouchPhase.Stationary){
				// Only a resting finger (Stationary) moves the ship; a sliding one gives no move
				// that frame. The move is asked only while x is inside ControlaNave's limits, and
				// since Movimentar lasts one Update, it is re-sent every frame.
				if(botaoEsquerda.Contains(touchPosition))
					if(nave.transform.position.x > ControlaNave.limiteEsquerdo)
					nc.Movimentar(UnityEngine.Vector3.left);
					
				if(botaoDireita.Contains(touchPosition))
					if(nave.transform.position.x < ControlaNave.limiteDireito)
					nc.Movimentar(UnityEngine.Vector3.right);
			}
			//===============================================================//
    		// Interação de 'clique' com os botões caso seja detectado contato com eles.
			//===============================================================//
    		if(UnityEngine.Input.GetTouch(i).phase == UnityEngine.TouchPhase.Began){						
    			//===============================================================//
				// Disparo principal
    			// StartCoroutine é a sintaxe para chamar uma função que tem que estar como IEnumarator
    			// É iniciada uma Coroutine na qual o disparo é feito em 'partes', aguardando.
				//===============================================================//
    			if(botaoTiro.Contains(touchPosition)) an.StartCoroutine_Auto(an.Disparar(Armas.VERMELHA));
    			// The fire checks are independent. If one touch falls in two rects, the first
    			// Disparar clears podeAtirar, so the second is refused.
    			if(botaoTiroSecundario.Contains(touchPosition))
    				an.StartCoroutine_Auto(an.Disparar(Armas.VERDE));
    			if(botaoTiroEspecial.Contains(touchPosition))
    				an.StartCoroutine_Auto(an.Disparar(Armas.SONICA));
    		}
		}
		
		// This is read even while paused, so Escape both opens and closes the menu.
		if(UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape)) PauseToggle();
	}
	
	/// <summary>
	/// Returns the last string OnGUI built, which is null until OnGUI has run.
	/// </summary>
	public virtual string  GetTempoTotal(){ return tempoFormatado; }
	
	/// <summary>
	/// Time and audio always follow pausado, so calling this twice restores the previous state.
	/// </summary>
	public virtual void  PauseToggle(){
		pausado = !pausado;

		if(pausado){
			UnityEngine.Time.timeScale = 0f;
			UnityEngine.AudioListener.pause = true;
		}else{
			UnityEngine.Time.timeScale = 1f;
			UnityEngine.AudioListener.pause = false;
		}
	}
	
	/// <summary>
	/// Left-pads with zeros up to casas characters: 42 with casas 5 gives 00042. Longer strings are
	/// returned unchanged.
	/// </summary>
	public virtual string  FormataPontos( float valor, int casas ){
		int tamanho = casas - valor.ToString().Length;
		string texto = valor.ToString();
		if(tamanho > 0){
			for(int i=0; i < tamanho; i++) texto = "0" + texto;
		}
		return texto;
	}
}
