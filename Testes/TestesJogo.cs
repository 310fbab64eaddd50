/*
 * Drives the JogoNave level through HUD touches and timed frames, and checks movement, shooting,
 * obstacles, drops, damage, lives, the HUD and pause. Most tests start from Jogar, which turns off
 * spawning so only objects created in the test act. Objects are counted by their "(Clone)" names,
 * and Assert.False on a GameObject checks that it was destroyed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TestesJogo : Mundo {
	// Os botões do HUD numa tela de 1024 x 600.
	static readonly Touch esquerda = Toque(70, 520, TouchPhase.Stationary), fogo = Toque(950, 520), duplo = Toque(820, 560);

	[Fact]
	public void NaveSeMoveInclinaEParaAoSoltar(){
		GameObject nave = Jogar().gameObject;
		Transform conjunto = nave.transform.FindChild("conjunto");
		// Holding left for 0.3 s moves the ship to about x -4.2 and tilts it. After release it
		// drifts to about -4.5 while the tilt settles back near 0.
		Esperar(0.3f, esquerda);
		Assert.InRange(nave.transform.position.x, -4.25f, -4.15f);
		Assert.InRange(conjunto.rotation.eulerAngles.z, 10, 20);
		Esperar(1);
		Assert.InRange(nave.transform.position.x, -4.55f, -4.45f);
		Assert.InRange(conjunto.rotation.eulerAngles.z, 0, 6);
	}

	[Fact]
	public void NaveParaNosLimites(){
		GameObject nave = Jogar().gameObject;
		// One second of holding left reaches the left limit between -6.0 and -5.7; the button at x
		// 210 then carries the ship to the right limit.
		Esperar(1, esquerda);
		Assert.InRange(nave.transform.position.x, -6.0f, -5.7f);
		Esperar(1, Toque(210, 520, TouchPhase.Stationary));
		Assert.InRange(nave.transform.position.x, 5.7f, 6.0f);
	}

	[Fact]
	public void TiroVaiEmFrenteESomeEm5Segundos(){
		Jogar();
		// A shot fired on one frame is near z 25 after 1 s; 4.1 s later, about 5 s after firing,
		// it is destroyed.
		Motor.Quadro(new[] { fogo });
		Esperar(1);
		GameObject tiro = Motor.Vivos().Single(o => o.name == "tiro(Clone)");
		Assert.InRange(tiro.transform.position.z, 24, 26);
		Assert.InRange(tiro.transform.position.x, -0.01f, 0.01f);
		Esperar(4.1f);
		Assert.False(tiro);
	}

	[Fact]
	public void TiroDuploGastaMunicaoENadaFazEmZeroEOVermelhoNaoAcaba(){
		// Green ammo is set to 1: the first double shot spends it and the HUD shows "0", the
		// second does nothing, and three red shots 0.3 s apart all fire without using up red ammo.
		AtaqueNave ataque = Achar<AtaqueNave>(Jogar());
		ataque.naveArmas[(int) Armas.VERDE] = 1;
		Motor.Quadro(new[] { duplo });
		Assert.True(Desenhou("0"));
		Esperar(0.3f);
		Motor.Quadro(new[] { duplo });
		Assert.Equal(1, Quantos("tiroDuplo(Clone)"));
		for(int i = 0; i < 3; i++){ Motor.Quadro(new[] { fogo }); Esperar(0.3f); }
		Assert.Equal(3, Quantos("tiro(Clone)"));
		Assert.Equal(1, ataque.GetMunicao(Armas.VERMELHA));
	}

	[Fact]
	public void SegundoTiroAntesDe02SegundosNadaFaz(){
		Jogar();
		// A second shot 0.1 s after the first is ignored, but one 0.2 s after the first fires.
		Motor.Quadro(new[] { fogo });
		Esperar(0.1f);
		Motor.Quadro(new[] { fogo });
		Assert.Equal(1, Quantos("tiro(Clone)"));
		Esperar(0.1f);
		Motor.Quadro(new[] { fogo });
		Assert.Equal(2, Quantos("tiro(Clone)"));
	}

	/// <summary>
	/// Looks on the ship's own object instead of the whole world.
	/// </summary>
	static T Achar<T>(StatusNave nave) where T : Component { return nave.gameObject.GetComponent<T>(); }

	[Fact]
	public void ObstaculosVemCadaVezMaisRapido(){
		Jogar(true);
		float primeiro = 0, ultimo = 0;
		// Spawning is on for 1250 frames. Each obstacle is read while still at the spawn point (z
		// ≥ 99.9): x stays within ±5.7, the first speed is -10 and the last is below -15.
		for(int i = 0; i < 1250; i++){
			Motor.Quadro();
			foreach(Obstaculo o in Motor.Vivos().Select(o => o.GetComponent<Obstaculo>()).Where(o => o && o.transform.position.z >= 99.9f)){
				Assert.InRange(o.transform.position.x, -5.7f, 5.7f);
				ultimo = o.rigidbody.velocity.z;
				if(primeiro == 0) primeiro = ultimo;
			}
		}
		Assert.Equal(-10, primeiro, 0.01f);
		Assert.True(ultimo < -15);
	}

	[Fact]
	public void TiroDestroiObstaculoEDaPontos(){
		StatusNave nave = Jogar();
		// A still meteorito at z 20 takes one 100-damage shot against its 100 resistance, gives 10
		// points and one explosion, which is gone 2 s later.
		GameObject meteoro = Criar(Achar<Spawner>().meteorito, new Vector3(0, 0, 20), Vector3.zero);
		Motor.Quadro(new[] { fogo });
		Esperar(1);
		Assert.False(meteoro);
		Assert.Equal(10, nave.GetPontos());
		Assert.Equal(1, Quantos("explosao(Clone)"));
		Esperar(2);
		Assert.Equal(0, Quantos("explosao(Clone)"));
	}

	[Fact]
	public void ObstaculoComResistenciaFicaPiscaEDaPontos(){
		StatusNave nave = Jogar();
		// Against the larger meteor's 200 resistance, one shot leaves 100 and scores 25. The loop
		// waits up to 50 frames for the hit, when the meteor shows blue, and 0.2 s later it is
		// white again.
		GameObject meteoro = Criar(Achar<Spawner>().meteoritoMaior, new Vector3(0, 0, 12), Vector3.zero);
		Motor.Quadro(new[] { fogo });
		for(int i = 0; i < 50 && nave.GetPontos() == 0; i++) Motor.Quadro();
		Assert.Equal(Color.blue, meteoro.GetComponent<Renderer>().material.color);
		Esperar(0.2f);
		Assert.True(meteoro);
		Assert.Equal(100, meteoro.GetComponent<Obstaculo>().resistencia);
		Assert.Equal(25, nave.GetPontos());
		Assert.Equal(Color.white, meteoro.GetComponent<Renderer>().material.color);
	}

	[Fact]
	public void ObstaculoQueBateNaNaveDanificaEExplodeEOQuePassaSome(){
		StatusNave nave = Jogar();
		// The larger meteor moves at -10 into the ship at the origin and takes vida from 100 to
		// 50. The satellite at x 4 misses, and at z -15 after 2 s it is inside the death zone's
		// reach.
		GameObject meteoro = Criar(Achar<Spawner>().meteoritoMaior, new Vector3(0, 0, 5), new Vector3(0, 0, -10));
		GameObject outro = Criar(Achar<Spawner>().satelite, new Vector3(4, 0, 5), new Vector3(0, 0, -10));
		Esperar(0.5f);
		Assert.False(meteoro);
		Assert.Equal(50, nave.vida);
		Assert.Equal(1, Quantos("explosao(Clone)"));
		Assert.True(outro);
		Esperar(1.5f);
		Assert.False(outro);
	}

	[Fact]
	public void ObstaculoDestruidoPodeDroparItemComASuaVelocidade(){
		Jogar();
		GameObject item = null;
		// Com chance 0 nunca dropa; com 1, sempre que o obstáculo sorteia o item.
		foreach(int chance in new[] { 0, 1 })
			for(int i = 0; i < 20 && !item; i++){
				Obstaculo o = Criar(Achar<Spawner>().meteorito, new Vector3(0, 0, 50), new Vector3(0, 0, -7)).GetComponent<Obstaculo>();
				foreach(DropaItem d in o.gameObject.GetComponents<DropaItem>()) d.chance = chance;
				Motor.Quadro();
				// Running AplicaDano(100) as a coroutine kills the meteorito, and a drop must
				// inherit its z speed of -7.
				o.StartCoroutine(o.AplicaDano(100));
				Motor.Quadro();
				item = GameObject.FindWithTag("Drops");
				Assert.True(chance == 1 || !item);
			}
		Assert.NotNull(item);
		Assert.Equal(-7, item.rigidbody.velocity.z);
	}

	[Fact]
	public void ItemPegoReparaAteOMaximoOuDaMunicaoEPontos(){
		StatusNave nave = Jogar();
		// Index 0 is the repair kit and 2 the double shot, following the order in Niveis. vida is
		// 70 + 50 capped at 100, green ammo 10 + 30 = 40, and points 5 + 5 = 10.
		DropaItem[] drops = Achar<Spawner>().meteorito.gameObject.GetComponents<DropaItem>();
		nave.vida = 70;
		Criar(drops[0].item.rigidbody, Vector3.zero, Vector3.zero);
		Criar(drops[2].item.rigidbody, Vector3.zero, Vector3.zero);
		Esperar(0.1f);
		Assert.Equal(100, nave.vida);
		Assert.Equal(40, Achar<AtaqueNave>(nave).GetMunicao(Armas.VERDE));
		Assert.Equal(10, nave.GetPontos());
		Assert.Contains("[som] item", saida.ToString());
		Assert.Null(GameObject.FindWithTag("Drops"));
	}

	[Fact]
	public void DanoVibraAlarmaEPerdeVidaAte0(){
		StatusNave nave = Jogar();
		// 75 damage vibrates and sounds the alarm, and 25 + 25 more ends the life: lives go from 3
		// to 2, control is lost and wreck clones appear. After 2 s the ship returns with full vida
		// at y 0, and the clones are gone 1.1 s after that.
		nave.AplicaDano(75);
		Assert.Contains("[vibra]", saida.ToString());
		Assert.Contains("[som] alarme de reparo", saida.ToString());
		nave.AplicaDano(25);
		nave.AplicaDano(25);
		Motor.Quadro();
		Assert.Equal(2, nave.vidas);
		Assert.False(Achar<ControlaNave>(nave).controlavel);
		Assert.Equal(1, Quantos("explosaoDisco(Clone)"));
		Assert.Equal(1, Quantos("naveQuebrada(Clone)"));
		Assert.Contains("[som] explosao da nave", saida.ToString());
		Esperar(2);
		Assert.Equal(100, nave.vida);
		Assert.True(Achar<ControlaNave>(nave).controlavel);
		Assert.Equal(0, nave.transform.position.y);
		Esperar(1.1f);
		Assert.Equal(0, Quantos("explosaoDisco(Clone)") + Quantos("naveQuebrada(Clone)"));
	}

	[Fact]
	public void SemVidasGuardaPontosETempoEAbreATelaDePontos(){
		StatusNave nave = Jogar();
		nave.AddPontos(30);
		nave.vidas = 1;
		// The 3 s of play, the 2.1 s death sequence and the setup frame round to the elapsed time
		// "00:05" that is saved.
		Esperar(3);
		nave.AplicaDano(100);
		Esperar(2.1f);
		Assert.Equal(30, PlayerPrefs.GetInt("pontos"));
		Assert.Equal("00:05", PlayerPrefs.GetString("tempoDecorrido"));
		Assert.NotNull(Achar<GUI_PontuacaoFinal>());
	}

	[Fact]
	public void DanoSemVibracaoNaoVibra(){
		// The preference is set before Jogar loads the levels.
		PlayerPrefs.SetInt("Vibracao", 0);
		Jogar().AplicaDano(10);
		Assert.DoesNotContain("[vibra]", saida.ToString());
	}

	[Fact]
	public void HudMostraVidaVidasPontosETempo(){
		StatusNave nave = Jogar();
		nave.AddPontos(42);
		nave.AplicaDano(20);
		Esperar(65);
		// vida 100 - 20 shows "80%", points are padded to five digits as "00042", and 65 s shows
		// "01:05". Past five digits the number shows whole: 42 + 123456 = 123498.
		Assert.True(Desenhou("80%") && Desenhou("3") && Desenhou("00042") && Desenhou("01:05"));
		nave.AddPontos(123456);
		Motor.Quadro();
		Assert.True(Desenhou("123498"));
	}

	[Fact]
	public void PausaParaOTempoEOsTirosEVoltaAoMenu(){
		Jogar();
		Motor.Quadro(new[] { fogo });
		Esperar(0.3f);
		// While paused, the fire touch spawns nothing and the clock stays at "00:00"; after
		// resuming, the earlier shot expires. Quitting to the menu must restore timeScale to 1.
		Motor.Quadro(null, KeyCode.Escape);
		Motor.Quadro(new[] { fogo });
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Esperar(10);
		Assert.True(Desenhou("00:00"));
		Assert.Equal(1, Quantos("tiro(Clone)"));
		Tocar("back to game");
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Esperar(5.1f);
		Assert.Equal(0, Quantos("tiro(Clone)"));
		Motor.Quadro(null, KeyCode.Escape);
		Motor.Quadro();
		Tocar("quit to menu");
		Assert.NotNull(Achar<MainMenu>());
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ItensPrecarregadosSomemNoPrimeiroQuadro(){
		Motor.CarregarNivel("Splash");
		Motor.CarregarNivel("JogoNave");
		// Loading alone, with no frame run, leaves the preload parent and its three tagged clones
		// alive.
		Assert.Equal(1, Quantos("itensPrecarregados"));
		Assert.Equal(3, Motor.Vivos().Count(o => o.tag == "Drops"));
		Motor.Quadro();
		Assert.Equal(0, Quantos("itensPrecarregados"));
		Assert.Equal(0, Motor.Vivos().Count(o => o.tag == "Drops"));
	}
}
