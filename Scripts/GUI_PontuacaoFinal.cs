/// <summary>
/// Shows the game-over screen from the values stored in PlayerPrefs under pontos and
/// tempoDecorrido. Awake compares the score with the stored highScore and, if it is beaten, writes
/// the new record at once. The field keeps the old value for display. OnGUI then draws the results
/// and buttons that load JogoNave or MainMenu.
/// </summary>
[System.Serializable]
public class GUI_PontuacaoFinal : UnityEngine.MonoBehaviour {
	public UnityEngine.GUISkin customSkin;
	int pontos;
	string tempo;
	int highScore;
	bool novoHighScore = false;
	Textos txtScript;
	bool carregando;
	
	public virtual void  Awake (){
		txtScript = (Textos) UnityEngine.Object.FindObjectOfType(typeof(Textos));
		novoHighScore = false;
		pontos = UnityEngine.PlayerPrefs.GetInt("pontos");
		tempo = UnityEngine.PlayerPrefs.GetString("tempoDecorrido");
		
		//Comparando os pontos do player com o high score para saber se o
		//jogador fez um novo high score ou não
		if(UnityEngine.PlayerPrefs.GetInt("highScore") != 0){
			highScore = UnityEngine.PlayerPrefs.GetInt("highScore");
			
			// A tie is not a record; pontos must be strictly greater.
			if(highScore < pontos) NovoHighScore();
		}else{
			highScore = 0;
			if(pontos > 0) NovoHighScore();
		}
	}
	
	public virtual void  NovoHighScore (){
		novoHighScore = true;
		// Only PlayerPrefs changes. The highScore field keeps the previous record, which OnGUI
		// shows as RECORDE_ANTERIOR.
		UnityEngine.PlayerPrefs.SetInt("highScore", pontos);
	}
	
	public virtual void  OnGUI (){
		if(customSkin) UnityEngine.GUI.skin = customSkin;
	    // The same fixed 1024x600 layout, scaled to the screen.
	    UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS (UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity, 
		new UnityEngine.Vector3 (UnityEngine.Screen.width / 1024f, UnityEngine.Screen.height / 600f, 1));
			
		//Imprimindo na tela os pontos, tempo para completar a fase + novo highscore
		UnityEngine.GUI.Label(new UnityEngine.Rect(0, 100, 1024, 60), "GAME OVER", "GameOver");
		UnityEngine.GUI.Label(new UnityEngine.Rect(247, 245, 200, 20), txtScript.GetTexto(Traducao.PONTOS)+": "+pontos, "textosPontuacao");
		UnityEngine.GUI.Label(new UnityEngine.Rect(247, 306, 200, 20), txtScript.GetTexto(Traducao.SEU_TEMPO)+": "+tempo, "textosPontuacao");
		if(novoHighScore){
			UnityEngine.GUI.Label(new UnityEngine.Rect(536, 245, 200, 20), txtScript.GetTexto(Traducao.NOVO_RECORDE)+"!!!", "textosPontuacao");
			UnityEngine.GUI.Label(new UnityEngine.Rect(247, 366, 200, 20), txtScript.GetTexto(Traducao.RECORDE_ANTERIOR)+": "+highScore, "textosPontuacao");
		}else{
			UnityEngine.GUI.Label(new UnityEngine.Rect(247, 366, 200, 20), txtScript.GetTexto(Traducao.RECORDE_ATUAL)+": "+highScore, "textosPontuacao");
		}
		
		//Botões de opção
		if(UnityEngine.GUI.Button(new UnityEngine.Rect(264, 490, 235, 62), txtScript.GetTexto(Traducao.JOGAR_NOVAMENTE), "Botao")) {
			// Set before the load, so the loading notice below is drawn in this same OnGUI pass.
			carregando = true;
			UnityEngine.Application.LoadLevel("JogoNave");
		}
		
		if(UnityEngine.GUI.Button(new UnityEngine.Rect(525, 490, 235, 62), txtScript.GetTexto(Traducao.VOLTAR_AO_MENU), "Botao")) {
			carregando = true;
			UnityEngine.Application.LoadLevel("MainMenu");
		}
		
		//Mensagem de aguarde durante a troca de cenas
		if(carregando){
			// The box darkens a strip behind the centred loading text.
			UnityEngine.GUI.Box(new UnityEngine.Rect(0, 555, 1024, 40), "");
			UnityEngine.GUI.Label(new UnityEngine.Rect(0, 555, 1024, 40), txtScript.GetTexto(Traducao.CARREGANDO), "LabelCentro");
		}
	}
}
