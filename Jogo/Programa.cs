using System;
using System.Globalization;
using UnityEngine;

//===============================================================//
// O início: faz o papel do motor. Carrega o nível dado (Splash
// se nenhum), roda os quadros e lê os comandos do jogador, um
// por linha. As coordenadas são pixels da tela a partir do canto
// superior esquerdo, como o comando "tela" as mostra.
//===============================================================//
public static class Programa {
	const string AJUDA = "comandos: esperar N | tocar X Y | segurar X Y N | esc | tela | objetos | sair";
	
	public static void Main(string[] args){
		PlayerPrefs.arquivo = Environment.GetEnvironmentVariable("JOGO_PREFS") ?? "PlayerPrefs.txt";
		Niveis.Registrar();
		Motor.CarregarNivel(args.Length > 0 ? args[0] : "Splash");
		Console.WriteLine(AJUDA);
		string linha;
		while(!Motor.encerrado && (linha = Console.ReadLine()) != null){
			string[] p = linha.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try {
				switch(p.Length > 0 ? p[0] : ""){
					case "esperar": Rodar(Numero(p[1])); break;
					case "tocar": Motor.Quadro(new[] { Toque(Numero(p[1]), Numero(p[2]), TouchPhase.Began) }); break;
					case "segurar":
						Motor.Quadro(new[] { Toque(Numero(p[1]), Numero(p[2]), TouchPhase.Began) });
						Rodar(Numero(p[3]), Toque(Numero(p[1]), Numero(p[2]), TouchPhase.Stationary));
						break;
					case "esc": Motor.Quadro(null, KeyCode.Escape); break;
					case "tela":
						foreach(ElementoGUI e in Motor.desenhados)
							Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} \"{1}\" {2} em {3:0},{4:0} {5:0}x{6:0}", e.tipo, e.texto, e.estilo, e.tela.x, e.tela.y, e.tela.width, e.tela.height));
						break;
					case "objetos":
						foreach(GameObject o in Motor.Vivos()) Console.WriteLine(o.name + " [" + o.tag + "] " + o.transform.position + " " + o.transform.rotation.eulerAngles);
						break;
					case "sair": Motor.encerrado = true; break;
					default: Console.WriteLine(AJUDA); break;
				}
			} catch(Exception e) when (e is FormatException || e is IndexOutOfRangeException){
				Console.WriteLine(AJUDA);
			}
		}
		PlayerPrefs.Save();
	}
	
	static float Numero(string texto){ return float.Parse(texto, CultureInfo.InvariantCulture); }
	
	// O motor conta o toque a partir do canto inferior esquerdo.
	public static Touch Toque(float x, float y, TouchPhase fase){
		return new Touch { position = new Vector2(x, Screen.height - y), phase = fase };
	}
	
	public static void Rodar(float segundos, params Touch[] toques){
		for(int i = 0; i < Math.Round(segundos / Motor.passo) && !Motor.encerrado; i++) Motor.Quadro(toques);
	}
}
