using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// O motor é um mundo estático: um teste por vez, cada um num mundo limpo com o seu PlayerPrefs.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Mundo : IDisposable {
	protected readonly string prefs = Path.GetTempFileName();
	protected readonly StringWriter saida = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected Mundo(){
		File.Delete(prefs);
		Reiniciar();
		Niveis.Registrar();
		Console.SetOut(saida);
	}

	public void Dispose(){
		Console.SetOut(console);
		File.Delete(prefs);
	}

	// Um novo início do jogo, com o PlayerPrefs salvo antes.
	protected void Reiniciar(){
		Motor.Reiniciar(prefs);
		UnityEngine.Random.seed = 3;
	}

	protected void Carregar(params string[] niveis){
		foreach(string nivel in niveis) Motor.CarregarNivel(nivel);
		Motor.Quadro();
	}

	// O jogo sem obstáculos vindo, para isolar o que se testa.
	protected StatusNave Jogar(bool obstaculos = false){
		Motor.CarregarNivel("Splash");
		Motor.CarregarNivel("JogoNave");
		Achar<Spawner>().emitindo = obstaculos;
		Motor.Quadro();
		return Achar<StatusNave>();
	}

	protected void Esperar(float segundos, params Touch[] toques){ Programa.Rodar(segundos, toques); }

	// x e y a partir do canto superior esquerdo, como a tela é desenhada.
	protected static Touch Toque(float x, float y, TouchPhase fase = TouchPhase.Began){ return Programa.Toque(x, y, fase); }

	protected void Tocar(float x, float y){ Motor.Quadro(new[] { Toque(x, y) }); }

	protected void Tocar(string texto){
		ElementoGUI e = Motor.desenhados.Last(d => d.tipo == "Button" && d.texto == texto);
		Tocar(e.tela.x + e.tela.width / 2, e.tela.y + e.tela.height / 2);
	}

	protected static bool Desenhou(string texto){ return Motor.desenhados.Any(e => e.texto == texto); }
	protected static T Achar<T>() where T : Component { return (T) UnityEngine.Object.FindObjectOfType(typeof(T)); }
	protected static int Quantos(string nome){ return Motor.Vivos().Count(o => o.name == nome); }

	protected static GameObject Criar(Rigidbody prefab, Vector3 posicao, Vector3 velocidade){
		Rigidbody r = (Rigidbody) UnityEngine.Object.Instantiate(prefab, posicao, Quaternion.identity);
		r.velocity = velocidade;
		return r.gameObject;
	}
}
