// Stand-in for the Unity engine (not the engine): the frame, time, coroutines, physics, input, the
// screen, levels and the host's side (Motor), which the start and the tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Runs a simulated game loop for tests. Levels are registered as builder actions, and each
	/// call to Quadro advances one fixed step: it dispatches script messages by reflection, steps
	/// coroutines and sphere overlaps, and then applies destructions and any pending level load.
	/// </summary>
	public static class Motor {
		internal static List<GameObject> objetos = new List<GameObject>();
		internal static List<Object> destruir = new List<Object>();
		internal static string proximoNivel;
		static List<Coroutine> rotinas = new List<Coroutine>();
		static List<Component> pendentes;
		static Dictionary<string, Action> niveis = new Dictionary<string, Action>();
		static Dictionary<Tuple<Type, string>, MethodInfo> metodos = new Dictionary<Tuple<Type, string>, MethodInfo>();
		static HashSet<Tuple<Collider, Collider>> contatos = new HashSet<Tuple<Collider, Collider>>();
		static int quadro;

		public static float passo = 0.02f;
		public static bool encerrado;
		public static List<ElementoGUI> desenhados = new List<ElementoGUI>();

		public static void RegistrarNivel(string nome, Action construtor){ niveis[nome] = construtor; }
		public static GameObject Prefab(string nome){ return new GameObject(nome, true); }
		public static IEnumerable<GameObject> Vivos(){ return objetos.Where(o => o).ToList(); }

		// Um mundo limpo, com o arquivo de PlayerPrefs dado.
		public static void Reiniciar(string arquivoPrefs){
			objetos.Clear(); destruir.Clear(); rotinas.Clear(); contatos.Clear(); desenhados.Clear();
			proximoNivel = null; encerrado = false;
			Time.time = Time.deltaTime = 0; Time.timeScale = 1;
			Input.toques = new Touch[0]; Input.teclas = new KeyCode[0];
			AudioListener.volume = 1; AudioListener.pause = false;
			Screen.width = 1024; Screen.height = 600; Screen.sleepTimeout = 0;
			Application.platform = RuntimePlatform.Android;
			PlayerPrefs.arquivo = arquivoPrefs;
			PlayerPrefs.dados = null;
		}

		// Destrói o que não foi mantido e monta o nível; o Awake espera o construtor terminar.
		public static void CarregarNivel(string nome){
			Action construtor;
			if(!niveis.TryGetValue(nome, out construtor)){ Debug.Log("Level '" + nome + "' could not be loaded"); return; }
			foreach(GameObject o in Vivos().Where(o => !Raiz(o).manter)) Remover(o);
			contatos.Clear();
			pendentes = new List<Component>();
			construtor();
			List<Component> lista = pendentes;
			pendentes = null;
			foreach(Component c in lista) Enviar(c, "Awake");
			Console.WriteLine("[nivel] " + nome);
		}

		static GameObject Raiz(GameObject o){ return o.transform.parent ? Raiz(o.transform.parent.gameObject) : o; }

		internal static void Despertar(Component c){
			if(pendentes != null) pendentes.Add(c);
			else Enviar(c, "Awake");
		}

		// Um quadro: Start, FixedUpdate, física, Update, corrotinas, OnGUI, destruições e nível pendente.
		public static void Quadro(Touch[] toques = null, params KeyCode[] teclas){
			quadro++;
			Input.toques = toques ?? new Touch[0];
			Input.teclas = teclas;
			Time.deltaTime = passo * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> scripts = Componentes<MonoBehaviour>();
			foreach(MonoBehaviour s in scripts.Where(s => !s.iniciado)){ s.iniciado = true; Enviar(s, "Start"); }
			// FixedUpdate runs exactly once per Quadro with the same scaled step, unlike Unity,
			// which runs it zero or more times per frame on its own fixed timestep.
			foreach(MonoBehaviour s in scripts) Enviar(s, "FixedUpdate");
			Fisica();
			foreach(MonoBehaviour s in scripts) Enviar(s, "Update");
			rotinas.RemoveAll(c => !c.dono);
			foreach(Coroutine c in rotinas.ToList()) if(c.dono && c.quadro < quadro && Time.time >= c.ate) Avancar(c);
			desenhados.Clear();
			GUI.usado = false;
			foreach(MonoBehaviour s in scripts){
				GUI.Reiniciar();
				Enviar(s, "OnGUI");
			}
			while(destruir.Count > 0){
				Object alvo = destruir[0];
				destruir.RemoveAt(0);
				if(alvo is GameObject) foreach(Transform t in ((GameObject) alvo).transform.Todos().ToList()) Remover(t.gameObject);
				else if(alvo is Component){ ((Component) alvo).gameObject.componentes.Remove((Component) alvo); alvo.destruido = true; }
			}
			if(proximoNivel != null){
				string nome = proximoNivel;
				proximoNivel = null;
				CarregarNivel(nome);
			}
		}

		static void Remover(GameObject o){
			if(o.destruido) return;
			o.destruido = true;
			foreach(Component c in o.componentes){ c.destruido = true; Enviar(c, "OnDestroy"); }
			if(o.transform.parent != null) o.transform.parent.filhos.Remove(o.transform);
			objetos.Remove(o);
		}

		// Mensagem pelo nome, pública ou não; a que devolve IEnumerator roda como corrotina.
		internal static bool Enviar(Component c, string nome, object valor = null){
			Tuple<Type, string> chave = Tuple.Create(c.GetType(), nome);
			MethodInfo m;
			if(!metodos.TryGetValue(chave, out m))
				metodos[chave] = m = c.GetType().GetMethod(nome, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if(m == null) return false;
			try {
				object r = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { valor });
				if(r is IEnumerator) Iniciar((MonoBehaviour) c, (IEnumerator) r);
			} catch(TargetInvocationException e){
				Console.WriteLine("[erro] " + e.InnerException);
			}
			return true;
		}

		internal static Coroutine Iniciar(MonoBehaviour dono, IEnumerator rotina){
			Coroutine c = new Coroutine { dono = dono, rotina = rotina };
			rotinas.Add(c);
			Avancar(c);
			return c;
		}

		static void Avancar(Coroutine c){
			bool segue = false;
			try { segue = c.rotina.MoveNext(); } catch(Exception e){ Console.WriteLine("[erro] " + e); }
			if(!segue){ rotinas.Remove(c); return; }
			WaitForSeconds espera = c.rotina.Current as WaitForSeconds;
			c.quadro = quadro;
			c.ate = Time.time + (espera != null ? espera.segundos : 0);
		}

		internal static List<T> Componentes<T>(){ return Vivos().SelectMany(o => o.componentes).OfType<T>().ToList(); }

		// Move os corpos e avisa os pares de colisores que passaram a se sobrepor.
		static void Fisica(){
			// Bodies move only by velocity, with no gravity, and colliders overlap as spheres of
			// their radius, unlike Unity, where a Rigidbody falls under gravity by default and
			// colliders keep their real shapes.
			foreach(Rigidbody r in Componentes<Rigidbody>()) r.transform.position += r.velocity * Time.deltaTime;
			List<Collider> cs = Componentes<Collider>();
			HashSet<Tuple<Collider, Collider>> agora = new HashSet<Tuple<Collider, Collider>>();
			for(int i = 0; i < cs.Count; i++)
				for(int j = i + 1; j < cs.Count; j++){
					Collider a = cs[i], b = cs[j];
					if((a.transform.position - b.transform.position).magnitude >= a.radius + b.radius) continue;
					Tuple<Collider, Collider> par = Tuple.Create(a, b);
					agora.Add(par);
					if(contatos.Contains(par)) continue;
					if(a.isTrigger || b.isTrigger){
						a.gameObject.Mensagem("OnTriggerEnter", b);
						b.gameObject.Mensagem("OnTriggerEnter", a);
					}else{
						a.gameObject.Mensagem("OnCollisionEnter", new Collision { gameObject = b.gameObject });
						b.gameObject.Mensagem("OnCollisionEnter", new Collision { gameObject = a.gameObject });
					}
				}
			contatos = agora;
		}
	}

	public static class Time {
		// deltaTime segue timeScale: em pausa, o tempo e as esperas param.
		public static float time, deltaTime, timeScale = 1;
	}

	public class WaitForSeconds {
		internal float segundos;
		public WaitForSeconds(float seconds){ segundos = seconds; }
	}

	public enum TouchPhase { Began, Stationary }
	public enum KeyCode { Escape }
	public enum RuntimePlatform { Android, LinuxPlayer }

	// Posição em pixels a partir do canto inferior esquerdo.
	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		internal static Touch[] toques = new Touch[0];
		internal static KeyCode[] teclas = new KeyCode[0];
		public static int touchCount { get { return toques.Length; } }
		public static Touch GetTouch(int index){ return toques[index]; }
		public static bool GetKeyDown(KeyCode key){ return Array.IndexOf(teclas, key) >= 0; }
	}

	public static class Screen {
		public static int width = 1024, height = 600, sleepTimeout;
	}

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static void LoadLevel(string name){ Motor.proximoNivel = name; }
		/// <summary>
		/// Quit only logs and sets a flag here, while Unity closes the player.
		/// </summary>
		public static void Quit(){ Console.WriteLine("[sair]"); Motor.encerrado = true; }
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class Collider : Component {
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public class CharacterController : Collider {
		/// <summary>
		/// Move only shifts the position and returns nothing here, unlike Unity, which stops
		/// against colliders and returns collision flags.
		/// </summary>
		public void Move(Vector3 motion){ transform.position += motion; }
	}

	public class Collision {
		public GameObject gameObject;
	}

	public static class Physics {
		public static bool CheckSphere(Vector3 position, float radius, int layerMask){
			return Motor.Componentes<Collider>().Any(c => (layerMask & 1 << c.gameObject.layer) != 0 && (c.transform.position - position).magnitude < radius + c.radius);
		}
	}
}
