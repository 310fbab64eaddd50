/*
 * Builds each level's scene in code and registers it with Motor under a name. Each builder creates
 * GameObjects, adds components and sets their fields. The builder for JogoNave also makes prefabs
 * through Motor.Prefab and the Tiro, Item and Obstaculo helpers, then passes those prefabs on: the
 * item prefabs go to the obstacles as drops, and the single explosion emitter is shared by all
 * obstacles. Registrar must run before Motor.CarregarNivel is asked for any of these names.
 */
using UnityEngine;

//===============================================================//
// Monta cada nível como a sua cena o montaria: os objetos com os
// seus componentes e os valores dos campos. Arte, sons e peles
// são marcadores em branco, só com o nome.
//===============================================================//
public static class Niveis {
	/// <summary>
	/// The names registered here are the ones Programa and the tests pass to Motor.CarregarNivel,
	/// so renaming one breaks loading by that name.
	/// </summary>
	public static void Registrar(){
		Motor.RegistrarNivel("Splash", MontarSplash);
		// MainMenu and TelaDePontos each need only one object carrying a blank skin, so they are
		// built inline.
		Motor.RegistrarNivel("MainMenu", () => Objeto<MainMenu>("MainMenu").customGUI = Pele());
		Motor.RegistrarNivel("JogoNave", MontarJogoNave);
		Motor.RegistrarNivel("TelaDePontos", () => Objeto<GUI_PontuacaoFinal>("TelaDePontos").customSkin = Pele());
		Motor.RegistrarNivel("Visualizador", MontarVisualizador);
	}
	
	/// <summary>
	/// Returns the component rather than the GameObject so callers can set its fields directly; the
	/// object is still reachable through gameObject.
	/// </summary>
	static T Objeto<T>(string nome) where T : Component, new(){ return new GameObject(nome).AddComponent<T>(); }
	/// <summary>
	/// Every call makes a new skin, so no two screens share one.
	/// </summary>
	static GUISkin Pele(){ return new GUISkin { name = "skin" }; }
	/// <summary>
	/// The clip carries only a name; the AudioSource stub prints "[som] " plus this name, and tests
	/// search the output for exactly those strings.
	/// </summary>
	static AudioClip Som(string nome){ return new AudioClip { name = nome }; }
	
	// Primeiro nível: os objetos mantidos entre os níveis (Textos e Opcoes) e o anúncio.
	static void MontarSplash(){
		Objeto<Splash>("Splash").background = "splash";
		Objeto<Textos>("Textos");
		Objeto<Opcoes>("Opcoes");
		Objeto<Ad>("Ad");
	}
	
	static void MontarJogoNave(){
		// Only this camera's transform is used: StatusNave keeps it, and each item copies its
		// position when it is built.
		GameObject camera = new GameObject("camera");
		camera.transform.position = new Vector3(0, 10, -15);
		
		GameObject nave = new GameObject("nave");
		nave.tag = "Player";
		// The ship is tagged Player and has a controller of radius 1.
		nave.AddComponent<CharacterController>().radius = 1;
		nave.AddComponent<AudioSource>();
		// Tests find this child by the name "conjunto" and read its z rotation as the ship's tilt.
		new GameObject("conjunto").transform.parent = nave.transform;
		nave.AddComponent<ControlaNave>();
		// Damage is 100, 200 and 300 for the three shots, radius 0.5, 0.5 and 3, and only the
		// sonic wave is persistent.
		AtaqueNave ataque = nave.AddComponent<AtaqueNave>();
		ataque.projetil = Tiro("tiro", 100, 0.5f, false);
		ataque.projetilDuplo = Tiro("tiroDuplo", 200, 0.5f, false);
		ataque.ondaSonica = Tiro("ondaSonica", 300, 3, true);
		// Starting green ammo is 10, so picking up the 30-round double-shot item gives 40, as
		// TestesJogo expects.
		ataque.municaoVerde = 10;
		ataque.municaoSonica = 1;
		ataque.somTiro = Som("tiro");
		ataque.somTiroDuplo = Som("tiro duplo");
		ataque.somTiroEspecial = Som("onda sonica");
		StatusNave status = nave.AddComponent<StatusNave>();
		status.gameCamera = camera.transform;
		status.somReparo = Som("alarme de reparo");
		status.somDaExplosao = Som("explosao da nave");
		// These prefabs are cloned when the ship loses a life; the test expects both clones to be
		// gone about 3.1 s later.
		status.explosaoDisco = Motor.Prefab("explosaoDisco");
		status.explosaoDisco.AddComponent<Renderer>();
		status.explosaoDisco.AddComponent<ExplosaoDisco>();
		status.naveQuebrada = Motor.Prefab("naveQuebrada");
		status.naveQuebrada.AddComponent<Animation>();
		status.naveQuebrada.AddComponent<NaveQuebrada>();
		
		GUI_Nave gui = Objeto<GUI_Nave>("GUI_Nave");
		gui.nave = nave;
		gui.customSkin = Pele();
		
		// Itens como no painel de itens do menu.
		GameObject reparo = Item("kitDeReparo", true, Armas.VERMELHA, 50, camera);
		GameObject duplo = Item("itemTiroDuplo", false, Armas.VERDE, 30, camera);
		GameObject especial = Item("itemTiroEspecial", false, Armas.SONICA, 1, camera);
		
		GameObject explosao = Motor.Prefab("explosao");
		// One emitter is shared by all three obstacle prefabs as their explosion.
		ParticleEmitter emissor = explosao.AddComponent<ParticleEmitter>();
		emissor.maxEnergy = 1;
		explosao.AddComponent<Explosao>();
		
		// Pontos como no painel de instruções; o spawner fica à frente, virado para a nave.
		Spawner spawner = Objeto<Spawner>("spawner");
		// At z 100 and turned 180° about y, the spawner's forward is (0, 0, -1), so obstacles head
		// toward the ship at the origin.
		spawner.transform.position = new Vector3(0, 0, 100);
		spawner.transform.rotation = Quaternion.Euler(0, 180, 0);
		spawner.emitindo = true;
		// Points 10/25/40, resistance 100/200/300 and damage 25/50/35; a single 100-damage shot
		// destroys a meteorito exactly.
		spawner.meteorito = Obstaculo("meteorito", "Meteorito", 10, 100, 25, emissor, reparo, especial, duplo);
		spawner.meteoritoMaior = Obstaculo("meteoritoMaior", "Meteorito", 25, 200, 50, emissor, reparo, especial, duplo);
		spawner.satelite = Obstaculo("satelite", "Satelite", 40, 300, 35, emissor, reparo, especial, duplo);
		
		// Atrás da nave, remove o que passa.
		DeathZone zona = Objeto<DeathZone>("deathZone");
		// Sits behind the ship at z -20; its radius-8 collider reaches up to z -12.
		zona.transform.position = new Vector3(0, 0, -20);
		zona.gameObject.AddComponent<Collider>().radius = 8;
		
		DestroiItensPrecarregar precarregar = Objeto<DestroiItensPrecarregar>("itensPrecarregados");
		// The clones are parked at y -100 under one parent, and they carry the Drops tag until the
		// first frame, when the test expects them all gone.
		precarregar.transform.position = new Vector3(0, -100, 0);
		foreach(GameObject item in new[] { reparo, duplo, especial })
			((GameObject) Object.Instantiate(item, precarregar.transform.position, Quaternion.identity)).transform.parent = precarregar.transform;
	}
	
	/// <summary>
	/// Returns the Rigidbody because the AtaqueNave fields hold projectiles as Rigidbody.
	/// </summary>
	static Rigidbody Tiro(string nome, float dano, float raio, bool persistente){
		GameObject tiro = Motor.Prefab(nome);
		Collider colisor = tiro.AddComponent<Collider>();
		colisor.radius = raio;
		// The collider is a trigger, so a shot overlaps what it hits instead of colliding
		// physically.
		colisor.isTrigger = true;
		Projetil projetil = tiro.AddComponent<Projetil>();
		projetil.dano = dano;
		projetil.persistente = persistente;
		return tiro.AddComponent<Rigidbody>();
	}
	
	static GameObject Item(string nome, bool vida, Armas arma, int quantidade, GameObject camera){
		GameObject objeto = Motor.Prefab(nome);
		// Tests find dropped items through this tag with GameObject.FindWithTag("Drops").
		objeto.tag = "Drops";
		objeto.AddComponent<Rigidbody>();
		objeto.AddComponent<Renderer>();
		objeto.AddComponent<Collider>().isTrigger = true;
		ItemDePegar item = objeto.AddComponent<ItemDePegar>();
		item.tipoVida = vida;
		item.tipoArma = arma;
		item.quantidade = quantidade;
		// Every item is worth 5 points whatever its kind.
		item.pontos = 5;
		item.som = Som("item");
		// The warning sound takes the item's own name, while the pickup sound is "item" for all.
		item.somAviso = Som(nome);
		// Vector3 is a struct, so this copies the camera position at build time; later camera
		// moves are not seen.
		item.posicaoDaCamera = camera.transform.position;
		return objeto;
	}
	
	/// <summary>
	/// The component type is written as global::Obstaculo below because inside Niveis the bare name
	/// resolves to this method.
	/// </summary>
	static Rigidbody Obstaculo(string nome, string tag, int pontos, int resistencia, float dano, ParticleEmitter explosao, params GameObject[] itens){
		GameObject objeto = Motor.Prefab(nome);
		objeto.tag = tag;
		objeto.AddComponent<Animation>();
		objeto.AddComponent<Renderer>();
		objeto.AddComponent<Collider>().radius = 1;
		global::Obstaculo obstaculo = objeto.AddComponent<global::Obstaculo>();
		obstaculo.pontos = pontos;
		obstaculo.resistencia = resistencia;
		obstaculo.dano = dano;
		obstaculo.explosao = explosao;
		// Adds one DropaItem per item given, in argument order; an item passed twice gets two
		// entries.
		foreach(GameObject item in itens) objeto.AddComponent<DropaItem>().item = item;
		return objeto.AddComponent<Rigidbody>();
	}
	
	// As telas que nenhum nível acima tem: o visualizador de rotação e a GUI em escala.
	static void MontarVisualizador(){
		GameObject modelo = new GameObject("modelo");
		modelo.AddComponent<Rotacionar>();
		modelo.AddComponent<GUI_Menu>();
		// The string "rotulo" becomes a GUIStyle through the stub's implicit conversion, and tests
		// pick the scaled labels by that style name.
		Objeto<GUIScaleExample>("GUIScaleExample").guiSkin = new GUISkin { name = "skin", customStyles = new GUIStyle[] { "rotulo" } };
	}
}
