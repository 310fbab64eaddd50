// Stand-in for the Unity engine (not the engine): settings, sound, vibration, rendering, particles,
// animation, the log, and the ad bridge (AndroidJavaClass), which is a stand-in too. What a player
// would see or hear is printed, one line each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	// Guardadas num arquivo simples (uma chave por linha), que o host salva ao sair.
	public static class PlayerPrefs {
		public static string arquivo = "PlayerPrefs.txt";
		internal static Dictionary<string, object> dados;

		static Dictionary<string, object> Dados {
			get {
				if(dados == null){
					dados = new Dictionary<string, object>();
					if(File.Exists(arquivo))
						foreach(string[] p in File.ReadAllLines(arquivo).Select(l => l.Split('\t')).Where(p => p.Length == 3))
							dados[p[0]] = p[1] == "i" ? (object) int.Parse(p[2]) : p[2];
				}
				return dados;
			}
		}

		public static int GetInt(string key){ object v; return Dados.TryGetValue(key, out v) && v is int ? (int) v : 0; }
		public static string GetString(string key){ object v; return Dados.TryGetValue(key, out v) && v is string ? (string) v : ""; }
		public static void SetInt(string key, int value){ Dados[key] = value; }
		public static void SetString(string key, string value){ Dados[key] = value; }
		public static bool HasKey(string key){ return Dados.ContainsKey(key); }
		public static void Save(){ File.WriteAllLines(arquivo, Dados.Select(p => p.Key + "\t" + (p.Value is int ? "i" : "s") + "\t" + p.Value)); }
	}

	public class AudioClip : Object {}

	public class AudioSource : Component {
		public AudioClip clip;
		public void Play(){ Tocar(clip); }
		// Aqui nada toca por mais de um instante, então não há o que parar.
		public void Stop(){}
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position){ Tocar(clip); }

		static void Tocar(AudioClip clip){
			if(clip && AudioListener.volume > 0 && !AudioListener.pause) Console.WriteLine("[som] " + clip.name);
		}
	}

	public static class AudioListener {
		public static float volume = 1;
		public static bool pause;
	}

	public static class Handheld {
		public static void Vibrate(){ Console.WriteLine("[vibra]"); }
	}

	public class Material {
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component {
		Material proprio;
		// Cada renderer tem o seu material.
		public Material material { get { return proprio ?? (proprio = new Material()); } }
	}

	public class ParticleEmitter : Component {
		public bool emit;
		public float maxEnergy;
	}

	public class AnimationState {
		public float speed = 1;
	}

	// Sem renderer não há o que mostrar: guarda só o estado de cada animação.
	public class Animation : Component {
		Dictionary<string, AnimationState> estados = new Dictionary<string, AnimationState>();
		public AnimationState this[string name] { get { AnimationState e; return estados.TryGetValue(name, out e) ? e : estados[name] = new AnimationState(); } }
		public void Play(string animation){}
	}

	public static class Debug {
		public static void Log(object message){ Console.WriteLine(message); }
	}

	// Stand-in for the ad bridge: it prints the class and the method it was asked for.
	public class AndroidJavaClass {
		string classe;
		public AndroidJavaClass(string className){ classe = className; }
		public void CallStatic(string methodName, params object[] args){ Console.WriteLine("[anuncio] " + classe + "." + methodName); }
	}
}
