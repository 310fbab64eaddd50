using UnityEngine;

[System.Serializable]
public class Textos : MonoBehaviour {
	string[] arrayDeTextos;
	
	//Awake method é inicializado assim que a classe é instanciada
	public virtual void Awake()
	{
		// Kept across scenes so the menu, the HUD and the score screen all read the same loaded
		// language.
		DontDestroyOnLoad(gameObject); //Faz com que o objeto que possui esse componente, com o texto, sobreviva ao mudar de cena.
		// One slot for each Traducao value before CONTAGEM.
		arrayDeTextos = new string[(int) Traducao.CONTAGEM];
		//Verifica se o jogador ja utilizou outro idioma antes, caso sim, mantem o mesmo idioma.
		if(PlayerPrefs.HasKey("idioma"))
			ConsumeTextos(PlayerPrefs.GetString("idioma"));
		else
			ConsumeTextos("ingles");
	} 
	
	public virtual void TrocarIdioma(string idioma)// metodo chamado por outras classes, o parametro foi selecionado pelo usuario.
	{
		// Passes the choice straight to ConsumeTextos, which also saves it. The language then
		// survives restarts through Awake.
		ConsumeTextos(idioma);
	}
	
	 void ConsumeTextos(string idioma){//Metodo privado, só pode ser chamado por essa classe. Carrega os textos do idioma escolhido.
		// Only "espanhol", "portugues" and "ingles" are recognised. Any other value leaves the
		// current texts and the saved language unchanged. In Awake that means the array stays
		// empty.
		if(idioma == "espanhol"){
			arrayDeTextos[0] = "jugar";
			arrayDeTextos[1] = "instrucciones";
			arrayDeTextos[2] = "opciones";
			arrayDeTextos[3] = "con audio";
			arrayDeTextos[4] = "sin audio";
			arrayDeTextos[5] = "vibrar";
			arrayDeTextos[6] = "no vibra"; 
			arrayDeTextos[7] = "creditos";
			arrayDeTextos[8] = "retroceder";
			arrayDeTextos[9] = "disenado y programado por";
			arrayDeTextos[10] = "musica por";
			//a seguir, textos da HUD
			arrayDeTextos[11] = "vidas";
			arrayDeTextos[12] = "puntuacion";
			arrayDeTextos[13] = "tiempo transcurrido";
			arrayDeTextos[14] = "integridad";
			arrayDeTextos[15] = "disparo especial";
			// Slots 16, 20, 21 and 25 to 29 are not assigned in any language. GetTexto returns
			// null for those enum values.
			arrayDeTextos[17] = "disparo básico";
			arrayDeTextos[18] = "disparo doble";
			arrayDeTextos[19] = "movimiento";
			arrayDeTextos[22] = "kit de reparacion";
			arrayDeTextos[23] = "disparo doble";
			arrayDeTextos[24] = "disparo especial";
			//a seguir, textos do pause menu e da tela de pontos
			arrayDeTextos[30] = "cargando...";
			arrayDeTextos[31] = "continuar";
			arrayDeTextos[32] = "ir al menu";
			arrayDeTextos[33] = "su tiempo";
			arrayDeTextos[34] = "record atual";
			arrayDeTextos[35] = "record anterior";
			arrayDeTextos[36] = "nuevo record";
			arrayDeTextos[37] = "nuevo jogo";
			arrayDeTextos[38] = "¿esta seguro de que quiere salir?";
			arrayDeTextos[39] = "si";
			arrayDeTextos[40] = "no"; 
			//Textos centro de apps
			arrayDeTextos[41] = "lengua";
			arrayDeTextos[42] = "adiciona";
			arrayDeTextos[43] = "disparos";
			arrayDeTextos[44] = "disparo";
			arrayDeTextos[45] = "repara";
			
			// Saved only after a recognised language has filled the array, so the key in
			// PlayerPrefs always names a loaded set.
			PlayerPrefs.SetString("idioma","espanhol"); //Ao carregar o texto de um idioma, salva esse idioma como o ultimo utilizado.
		}
		if(idioma == "portugues"){
			
			arrayDeTextos[0] = "jogar";
			arrayDeTextos[1] = "instrucoes";
			arrayDeTextos[2] = "opcoes";
			arrayDeTextos[3] = "com som";
			arrayDeTextos[4] = "sem som";
			arrayDeTextos[5] = "vibrar";
			arrayDeTextos[6] = "nao vibrar"; 
			arrayDeTextos[7] = "creditos";
			arrayDeTextos[8] = "voltar";
			arrayDeTextos[9] = "projetado e desenvolvido por";
			arrayDeTextos[10] = "musica por";
			//a seguir, textos da HUD
			arrayDeTextos[11] = "vidas";
			arrayDeTextos[12] = "pontos";
			arrayDeTextos[13] = "tempo decorrido";
			arrayDeTextos[14] = "integridade";
			arrayDeTextos[15] = "tiro especial";
			arrayDeTextos[17] = "tiro basico";
			arrayDeTextos[18] = "tiro duplo";
			arrayDeTextos[19] = "movimento";
			arrayDeTextos[22] = "kit de reparo";
			arrayDeTextos[23] = "tiro duplo";
			arrayDeTextos[24] = "tiro especial";
			//a seguir, textos do pause menu e da tela de pontos
			arrayDeTextos[30] = "carregando...";
			arrayDeTextos[31] = "continuar";
			arrayDeTextos[32] = "ir ao menu";
			arrayDeTextos[33] = "seu tempo";
			arrayDeTextos[34] = "recorde atual";
			arrayDeTextos[35] = "recorde anterior";
			arrayDeTextos[36] = "novo recorde";
			arrayDeTextos[37] = "jogar de novo";
			arrayDeTextos[38] = "voce tem certeza que deseja sair?";
			arrayDeTextos[39] = "sim";
			arrayDeTextos[40] = "nao";
			//Textos centro de apps
			arrayDeTextos[41] = "idioma";
			arrayDeTextos[42] = "adiciona";
			arrayDeTextos[43] = "tiros";
			arrayDeTextos[44] = "tiro";
			arrayDeTextos[45] = "repara";
			
			PlayerPrefs.SetString("idioma","portugues");//Ao carregar o texto de um idioma, salva esse idioma como o ultimo utilizado.
		}
		if(idioma == "ingles"){
			
			arrayDeTextos[0] = "play";
			arrayDeTextos[1] = "instructions";
			arrayDeTextos[2] = "options";
			arrayDeTextos[3] = "audio on";
			arrayDeTextos[4] = "audio off";
			arrayDeTextos[5] = "vibrate on";
			arrayDeTextos[6] = "vibrate off"; 
			arrayDeTextos[7] = "credits";
			arrayDeTextos[8] = "back";
			arrayDeTextos[9] = "designed and programmed by";
			arrayDeTextos[10] = "music by";
			//a seguir, textos da HUD
			arrayDeTextos[11] = "lives";
			arrayDeTextos[12] = "score";
			arrayDeTextos[13] = "elapsed time";
			arrayDeTextos[14] = "integrity";
			arrayDeTextos[15] = "special shot";
			arrayDeTextos[17] = "basica shot";
			arrayDeTextos[18] = "double shot";
			arrayDeTextos[19] = "movement";
			arrayDeTextos[22] = "repair kit";
			arrayDeTextos[23] = "double shot";
			arrayDeTextos[24] = "special shot";
			//a seguir, textos do pause menu e da tela de pontos
			arrayDeTextos[30] = "loading...";
			arrayDeTextos[31] = "back to game";
			arrayDeTextos[32] = "quit to menu";
			arrayDeTextos[33] = "your time";
			arrayDeTextos[34] = "current highscore";
			arrayDeTextos[35] = "previeous highscore";
			arrayDeTextos[36] = "new highscore";
			arrayDeTextos[37] = "play again";
			arrayDeTextos[38] = "are you sure want to quit?";
			arrayDeTextos[39] = "yes";
			arrayDeTextos[40] = "no";
			//Textos centro de apps
			arrayDeTextos[41] = "language";
			arrayDeTextos[42] = "add";
			arrayDeTextos[43] = "shots";
			arrayDeTextos[44] = "shot";
			arrayDeTextos[45] = "repairs";
			
			PlayerPrefs.SetString("idioma","ingles");//Ao carregar o texto de um idioma, salva esse idioma como o ultimo utilizado.
		}
	}
	
	public virtual string GetTexto(Traducao texto){//Metodo chamado por outras classes, retorna o texto relacionado ao enum passado no parametro.
		// The enum's numeric value is used directly as the array index. The order in Traducao must
		// therefore match the slots filled in ConsumeTextos.
		return arrayDeTextos[(int)texto];
	}

}
