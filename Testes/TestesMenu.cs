/*
 * Drives the splash, menu, options, instructions and score screens by tapping drawn buttons.
 * Persistence is checked by saving PlayerPrefs, calling Reiniciar and loading the Splash again.
 * Tocar with a text taps the last drawn button with that label, so after a toggle a frame runs
 * first so that the new label is drawn.
 */
using UnityEngine;
using Xunit;

public class TestesMenu : Mundo {
	[Fact]
	public void SplashMantemATelaAcesaEAbreOMenuApos2Segundos(){
		// The splash keeps the screen awake (sleepTimeout -1) and draws its "splash" style;
		// MainMenu appears between 1.9 s and 2.1 s.
		Carregar("Splash");
		Assert.Equal(-1, Screen.sleepTimeout);
		Assert.Contains(Motor.desenhados, e => e.estilo == "splash");
		Esperar(1.9f);
		Assert.Null(Achar<MainMenu>());
		Esperar(0.2f);
		Assert.NotNull(Achar<MainMenu>());
	}

	[Fact]
	public void AnuncioSoNoAndroid(){
		Carregar("Splash");
		Assert.Contains(".setupAdsStatic", saida.ToString());
		Reiniciar();
		// After Reiniciar on a Linux platform with the class cleared, the ad setup leaves it null.
		Application.platform = RuntimePlatform.LinuxPlayer;
		Ad.adMobJavaClass = null;
		Carregar("Splash");
		Assert.Null(Ad.adMobJavaClass);
	}

	[Fact]
	public void OpcoesDeAudioEVibracaoFicamParaOProximoInicio(){
		Carregar("Splash", "MainMenu");
		Tocar("options");
		// Buttons show the current state: tapping "audio on" turns the sound off, with volume 0
		// and a pause. With vibration off no "[vibra]" is printed, and turning it back on vibrates
		// once.
		Tocar("audio on");
		Assert.Equal(0, AudioListener.volume);
		Assert.True(AudioListener.pause);
		Tocar("vibrate on");
		Motor.Quadro();
		Assert.True(Desenhou("audio off") && Desenhou("vibrate off"));
		Assert.DoesNotContain("[vibra]", saida.ToString());
		Tocar("vibrate off");
		Motor.Quadro();
		Assert.Contains("[vibra]", saida.ToString());
		Tocar("vibrate on");
		PlayerPrefs.Save();

		// Only what was saved before Reiniciar survives: audio off and vibration off.
		Reiniciar();
		Carregar("Splash");
		Assert.Equal(0, AudioListener.volume);
		Assert.True(AudioListener.pause);
		Assert.False(Achar<Opcoes>().Vibrar());
	}

	[Fact]
	public void IdiomaEscolhidoFicaParaOProximoInicio(){
		Carregar("Splash");
		Textos textos = Achar<Textos>();
		Assert.Equal("play", textos.GetTexto(Traducao.JOGAR));
		// The language stays in force after a restart only because PlayerPrefs.Save runs before
		// Reiniciar.
		textos.TrocarIdioma("espanhol");
		Assert.Equal("jugar", textos.GetTexto(Traducao.JOGAR));
		textos.TrocarIdioma("portugues");
		PlayerPrefs.Save();

		Reiniciar();
		Carregar("Splash");
		Assert.Equal("jogar", Achar<Textos>().GetTexto(Traducao.JOGAR));
	}

	[Fact]
	public void IdiomaDesconhecidoNaoMudaNada(){
		Carregar("Splash");
		Achar<Textos>().TrocarIdioma("espanhol");
		// An unknown name keeps both the Spanish texts and the saved "espanhol".
		Achar<Textos>().TrocarIdioma("klingon");
		Assert.Equal("jugar", Achar<Textos>().GetTexto(Traducao.JOGAR));
		Assert.Equal("espanhol", PlayerPrefs.GetString("idioma"));
	}

	[Fact]
	public void MenuJogarMostraACargaEAbreOJogo(){
		Carregar("Splash", "MainMenu");
		Tocar("play");
		Assert.True(Desenhou("loading..."));
		Assert.NotNull(Achar<GUI_Nave>());
	}

	[Fact]
	public void InstrucoesDepoisItensDepoisOMenu(){
		Carregar("Splash", "MainMenu");
		Tocar("instructions");
		Assert.True(Desenhou("elapsed time"));
		// Each tap at (10, 10) after 0.3 s moves on one screen: instructions, then items, then the
		// menu.
		Esperar(0.3f);
		Tocar(10, 10);
		Assert.True(Desenhou("repairs 50 HP") && Desenhou("40 score"));
		Esperar(0.3f);
		Tocar(10, 10);
		Esperar(0.3f);
		Assert.True(Desenhou("play"));
		Assert.False(Desenhou("repairs 50 HP"));
	}

	[Fact]
	public void OpcoesCreditosIdiomaEVoltar(){
		Carregar("Splash", "MainMenu");
		Tocar("options");
		Tocar("credits");
		Assert.True(Desenhou("designed and programmed by"));
		Tocar("back");
		Motor.Quadro();
		Tocar("language");
		// Picking Portuguese changes the labels at once, so the way back is "voltar".
		Tocar("portugues");
		Tocar("voltar");
		Motor.Quadro();
		Assert.True(Desenhou("com som") && Desenhou("creditos"));
		Tocar("voltar");
		Motor.Quadro();
		Assert.True(Desenhou("jogar"));
	}

	[Fact]
	public void EscNoMenuPerguntaSeSai(){
		Carregar("Splash", "MainMenu");
		// Esc needs a following frame before the confirm dialog is drawn in place of the menu.
		Motor.Quadro(null, KeyCode.Escape);
		Motor.Quadro();
		Assert.True(Desenhou("are you sure want to quit?"));
		Assert.False(Desenhou("play"));
		Tocar("no");
		Motor.Quadro();
		Assert.True(Desenhou("play"));
		Motor.Quadro(null, KeyCode.Escape);
		Motor.Quadro();
		Tocar("yes");
		Assert.True(Motor.encerrado);
	}

	[Fact]
	public void TelaDePontosComNovoRecorde(){
		// 50 beats the record of 30, so it is shown as new and saved as highScore.
		PlayerPrefs.SetInt("pontos", 50);
		PlayerPrefs.SetString("tempoDecorrido", "01:05");
		PlayerPrefs.SetInt("highScore", 30);
		Carregar("Splash", "TelaDePontos");
		Assert.True(Desenhou("GAME OVER") && Desenhou("score: 50") && Desenhou("your time: 01:05"));
		Assert.True(Desenhou("new highscore!!!") && Desenhou("previeous highscore: 30"));
		Assert.Equal(50, PlayerPrefs.GetInt("highScore"));
		Tocar("play again");
		Assert.True(Desenhou("loading..."));
		Assert.NotNull(Achar<GUI_Nave>());
	}

	[Fact]
	public void RecordeEmpatadoNaoENovoEOPrimeiroAcimaDeZeroE(){
		// A tie of 30 with 30 is not a new record, while 30 over a record of 0 is.
		PlayerPrefs.SetInt("pontos", 30);
		PlayerPrefs.SetInt("highScore", 30);
		Carregar("Splash", "TelaDePontos");
		Assert.True(Desenhou("current highscore: 30"));
		Assert.False(Desenhou("new highscore!!!"));
		Tocar("quit to menu");
		Assert.NotNull(Achar<MainMenu>());

		PlayerPrefs.SetInt("highScore", 0);
		Carregar("TelaDePontos");
		Assert.True(Desenhou("new highscore!!!"));
		Assert.Equal(30, PlayerPrefs.GetInt("highScore"));
	}
}
