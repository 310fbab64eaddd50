/*
 * Draws the main menu with immediate-mode GUI as a set of panels chosen by boolean flags, where
 * each handler clears one flag and sets another so that normally one panel shows at a time. Awake
 * finds the shared Textos and Opcoes objects in the scene and fills the cached option captions
 * before the first OnGUI. All text comes from Textos.GetTexto keyed by Traducao values. Audio and
 * vibration changes go through Opcoes and are followed by AlteraTextosOpcoes to refresh the
 * captions. Panel changes driven by touch start DelayDoTouch, which clears podeTocar briefly so
 * one touch does not skip through several panels.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour {
	public GUISkin customGUI;
	public float versao = 1.4f;
	private bool carregando;
	/// <summary>
	/// Panel flags: principal, saida, instrucoes, telaItens and opcoes pick the top-level panel,
	/// while creditos and idioma are sub-panels drawn inside opcoes.
	/// </summary>
	private bool principal,instrucoes,opcoes,creditos,telaItens;
	private bool saida,idioma;
	/// <summary>
	/// Cleared for a quarter second by DelayDoTouch; it gates both the main buttons and the touch
	/// advance on the instruction panels.
	/// </summary>
	private bool podeTocar;
	/// <summary>
	/// Cached captions for the audio and vibration toggles, rebuilt by AlteraTextosOpcoes rather
	/// than every frame.
	/// </summary>
	private string textoBtAudio,textoBtVibracao;
	
	//scripts
	Opcoes opcScript;
	Textos txtScript;
	
	//metodos unity
	public void Awake(){
		carregando = false;
		principal = true;
		instrucoes = false;
		opcoes = false;
		creditos = false;
		telaItens = false;
		saida = false;
		idioma = false;
		podeTocar = true;
		//pega scripts
		txtScript = (Textos) FindObjectOfType(typeof(Textos));
		opcScript = (Opcoes) FindObjectOfType(typeof(Opcoes));
		//seta textos
		AlteraTextosOpcoes();
	}
	
	public void Update(){
		//sair do game
		if(Input.GetKeyDown(KeyCode.Escape)){
			// Escape opens the exit prompt only from the main panel.
			if(principal){
				principal = false;
				saida = true;
			}
		}
	}
	
	public void OnGUI(){
		//botoes
		if(customGUI) GUI.skin = customGUI;
		// Scales a fixed 1024 by 600 layout to the real screen, so every rect below is in that
		// virtual space; on a 2048 by 1200 screen each rect is drawn at double size.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity,new Vector3(Screen.width / 1024f, Screen.height / 600f, 1f));
		if(principal){
			// While the touch delay runs after leaving the items panel, the main buttons are
			// hidden so the same touch cannot press one.
			if(podeTocar){
				GUI.BeginGroup(new Rect(603,259,235,258));
				if(GUI.Button(new Rect(0,0,235,62), txtScript.GetTexto(Traducao.JOGAR), "Botao")){
					// Set before LoadLevel so the loading bar below is drawn if OnGUI runs again
					// before the scene switch happens.
					carregando = true;
					Application.LoadLevel("JogoNave");
				}
				if(GUI.Button(new Rect(0,95,235,62), txtScript.GetTexto(Traducao.INSTRUCOES), "Botao")){
					principal = false;
					instrucoes = true;
					// The instruction block later in this same OnGUI pass checks podeTocar, and
					// the coroutine has already cleared it, so the touch that pressed this button
					// does not also advance that panel.
					StartCoroutine(DelayDoTouch());
				}
				if(GUI.Button(new Rect(0,196,235,62), txtScript.GetTexto(Traducao.OPCOES), "Botao")){
					principal = false;
					opcoes = true;
				}
				GUI.EndGroup();
			}
			// Only reachable from the main panel, since only the play button sets carregando.
			if(carregando){
				GUI.Box(new Rect(0,555,1024,40),"");
				GUI.Label(new Rect(0,555,1024,40),txtScript.GetTexto(Traducao.CARREGANDO),"LabelCentro");
			}
			GUI.Label(new Rect(140, 90, 625, 140), "navelize", "titulo");
		}
		// Exit prompt opened by Escape in Update; answering no returns to the main panel.
		if(saida){
			GUI.Box(new Rect(0,234,1024,135),"");
			GUI.Label(new Rect(0,250,1024,20),txtScript.GetTexto(Traducao.DESEJA_SAIR),"LabelCentro");
			if(GUI.Button(new Rect(264,288,235,62), txtScript.GetTexto(Traducao.SIM), "Botao")) Application.Quit();
			if(GUI.Button(new Rect(525,288,235,62), txtScript.GetTexto(Traducao.NAO), "Botao")){
				saida = false;
				principal = true;
			}
		}
		if(instrucoes){
			GUI.Label(new Rect(0,0,1024,600),"","telaInstrucoes");
			GUI.Label(new Rect(0,80,1024,60), txtScript.GetTexto(Traducao.INSTRUCOES), "subTitulo");
			//textos da tela de instrucoes
			GUI.Label(new Rect(293,163,300,30), txtScript.GetTexto(Traducao.PONTOS), "textosInstrucoes");
			GUI.Label(new Rect(212,206,300,30), txtScript.GetTexto(Traducao.TEMPO_DECORRIDO), "textosInstrucoes");
			GUI.Label(new Rect(124,246,300,30), txtScript.GetTexto(Traducao.PONTOS_DE_VIDA), "textosInstrucoes");
			GUI.Label(new Rect(45,286,300,30), txtScript.GetTexto(Traducao.VIDAS),"textosInstrucoes");
			GUI.Label(new Rect(68,370,300,30), txtScript.GetTexto(Traducao.BOTOES_DE_MOVIMENTO), "textosInstrucoes");
			GUI.Label(new Rect(746,215,300,30), txtScript.GetTexto(Traducao.BOTAO_DE_TIRO_ESPECIAL),"textosInstrucoes");
			GUI.Label(new Rect(675,375,300,30), txtScript.GetTexto(Traducao.BOTAO_DE_TIRO_BASICO),"textosInstrucoes");
			GUI.Label(new Rect(470,523,300,30), txtScript.GetTexto(Traducao.BOTAO_DE_TIRO_DUPLO),"textosInstrucoes");
			// Any touch moves on to the items panel, but touches within a quarter second of this
			// panel opening are ignored because podeTocar is still false.
			if(Input.touchCount > 0 && podeTocar){
				instrucoes = false;
				telaItens = true;
				StartCoroutine(DelayDoTouch());
			}
		}
		if(telaItens){
			GUI.Label(new Rect(0,0,1024,600),"","telaItens");
			GUI.Label(new Rect(0,80,1024,60), txtScript.GetTexto(Traducao.INSTRUCOES), "subTitulo");
			//textos da tela de instrucoes
			GUI.Label(new Rect(245,195,200,30), "10 "+txtScript.GetTexto(Traducao.PONTOS), "textosInstrucoes");
			GUI.Label(new Rect(245,350,200,30), "25 "+txtScript.GetTexto(Traducao.PONTOS), "textosInstrucoes");
			GUI.Label(new Rect(245,502,200,30), "40 "+txtScript.GetTexto(Traducao.PONTOS), "textosInstrucoes");
			//itens
			GUI.Label(new Rect(664,169,200,30), txtScript.GetTexto(Traducao.KIT_DE_REPARO), "nomeItens");
			GUI.Label(new Rect(664,218,200,30), txtScript.GetTexto(Traducao.REPARA) + " 50 HP", "textosInstrucoes");
			GUI.Label(new Rect(664,327,200,30), txtScript.GetTexto(Traducao.TIRO_DUPLO), "nomeItens");
			GUI.Label(new Rect(664,376,200,30), txtScript.GetTexto(Traducao.ADICIONA) + " 30 " + txtScript.GetTexto(Traducao.TIROS), "textosInstrucoes");
			GUI.Label(new Rect(664,472,200,30), txtScript.GetTexto(Traducao.TIRO_ESPECIAL), "nomeItens");
			GUI.Label(new Rect(664,521,200,30), txtScript.GetTexto(Traducao.ADICIONA) + " 1 " + txtScript.GetTexto(Traducao.TIRO), "textosInstrucoes");
			// Any touch returns to the main panel; the delay started here also hides the main
			// buttons for a quarter second.
			if(Input.touchCount > 0 && podeTocar){
				telaItens = false;
				StartCoroutine(DelayDoTouch());
				principal = true;
			}
		}
		if(opcoes){
			GUI.Box(new Rect(0,0,1024,600),"");
			// The options grid is hidden while either sub-panel is open; each sub-panel's back
			// button clears only its own flag, which returns here.
			if(!creditos && !idioma){
				GUI.Label(new Rect(0,100,1024,53), txtScript.GetTexto(Traducao.OPCOES),"SubTitulo");
				GUI.BeginGroup(new Rect(258,203,507,257));
				if(GUI.Button(new Rect(0,0,235,62), textoBtAudio, "Botao")){
					opcScript.AudioToggle();
					// Each toggle must be followed by a caption refresh, because the captions are
					// cached.
					AlteraTextosOpcoes();
				}
				if(GUI.Button(new Rect(272,0,235,62), textoBtVibracao, "Botao")){
					opcScript.VibrateToggle();
					AlteraTextosOpcoes();
				}
				if(GUI.Button(new Rect(0,88,235,62), txtScript.GetTexto(Traducao.CREDITOS), "Botao")) creditos = true;
				if(GUI.Button(new Rect(272,88,235,62), txtScript.GetTexto(Traducao.IDIOMA), "Botao")) idioma = true;
				
				if(GUI.Button(new Rect(136,195,235,62), txtScript.GetTexto(Traducao.VOLTAR), "Botao")){
					opcoes = false;
					principal = true;
				}
				GUI.EndGroup();
			}
			if(creditos){
				GUI.Label(new Rect(0,100,1024,60), txtScript.GetTexto(Traducao.CREDITOS), "SubTitulo");
				GUI.Label(new Rect(0,187,1024,40), "navelize v"+versao, "textosCreditos");
				GUI.Label(new Rect(0,260,1024,40), txtScript.GetTexto(Traducao.PROJETADO_E_DESENVOLVIDO_POR), "textosCreditos");
				GUI.Label(new Rect(0,305,1024,40), "paulo ramos", "textosCreditos");
				GUI.Label(new Rect(0,374,1024,40), txtScript.GetTexto(Traducao.MUSICA_POR), "textosCreditos");
				GUI.Label(new Rect(0,419,1024,40), "lucas moreira", "textosCreditos");
				
				if(GUI.Button(new Rect(394,505,235,62), txtScript.GetTexto(Traducao.VOLTAR), "Botao")) creditos = false;
			}
			if(idioma){
				GUI.Label(new Rect(0,100,1024,60), txtScript.GetTexto(Traducao.IDIOMA), "SubTitulo");
				
				GUI.BeginGroup(new Rect(128,270,768,72));
				// GetTexto captions change at once, but the cached toggle captions are only
				// rebuilt when back is pressed below.
				if(GUI.Button(new Rect(0,0,235,62), "english", "Botao")) txtScript.TrocarIdioma("ingles");
				if(GUI.Button(new Rect(267,0,235,62), "espanol", "Botao")) txtScript.TrocarIdioma("espanhol");
				if(GUI.Button(new Rect(533,0,235,62), "portugues", "Botao")) txtScript.TrocarIdioma("portugues");
				GUI.EndGroup();
				if(GUI.Button(new Rect(394,405,235,62), txtScript.GetTexto(Traducao.VOLTAR), "Botao")){
					AlteraTextosOpcoes();
					idioma = false;
				}
			}
		}
	}
	
	//metodos
	public IEnumerator DelayDoTouch(){
		// A coroutine runs up to its first yield inside StartCoroutine, so checks later in the
		// same OnGUI pass already see false.
		podeTocar = false;
		yield return new WaitForSeconds(0.25f);
		podeTocar = true;
	}
	
	public void AlteraTextosOpcoes(){
		if(opcScript.Vibrar()) textoBtVibracao = txtScript.GetTexto(Traducao.VIBRACAO_LIGADA);
		else textoBtVibracao = txtScript.GetTexto(Traducao.VIBRACAO_DESLIGADA);
		
		// Audio state is read from the listener volume, which Opcoes keeps at 0 or 1.
		if(AudioListener.volume > 0) textoBtAudio = txtScript.GetTexto(Traducao.AUDIO_LIGADO);
		else textoBtAudio = txtScript.GetTexto(Traducao.AUDIO_DESLIGADO);
	}
}
