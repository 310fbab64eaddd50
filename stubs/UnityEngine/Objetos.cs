// Stand-in for the Unity engine (not the engine): objects, components and transforms, with only
// the members that the game's scripts and the start call, written from those callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Models objects as component lists on a transform tree, with destruction flags read by the
	/// implicit bool test, and clones objects by copying the hierarchy and then its fields.
	/// </summary>
	public class Object {
		public string name;
		internal bool destruido;

		// Como no motor: um objeto nulo ou destruído vale false.
		public static implicit operator bool(Object o){ return o != null && !o.destruido; }

		// Clona o GameObject inteiro (filhos, componentes e seus campos públicos) e chama Awake na cópia.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
			GameObject origem = original as GameObject ?? ((Component) original).gameObject;
			Dictionary<Object, Object> mapa = new Dictionary<Object, Object>();
			GameObject copia = Copiar(origem, null, mapa);
			copia.name = origem.name + "(Clone)";
			copia.transform.position = position;
			copia.transform.rotation = rotation;
			// Only public instance fields are copied, and arrays only shallowly, unlike Unity,
			// which copies serialized fields (including private ones marked SerializeField) and
			// deep-copies serializable data.
			foreach(KeyValuePair<Object, Object> par in mapa.Where(p => p.Key is Component && !(p.Key is Transform)))
				foreach(FieldInfo campo in par.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)){
					object valor = campo.GetValue(par.Key);
					Object novo;
					if(valor is Object && mapa.TryGetValue((Object) valor, out novo)) valor = novo;
					else if(valor is Array) valor = ((Array) valor).Clone();
					campo.SetValue(par.Value, valor);
				}
			foreach(Transform t in copia.transform.Todos())
				foreach(Component c in t.gameObject.componentes) Motor.Despertar(c);
			return mapa[original];
		}

		static GameObject Copiar(GameObject origem, Transform pai, Dictionary<Object, Object> mapa){
			GameObject copia = new GameObject(origem.name);
			copia.tag = origem.tag;
			copia.layer = origem.layer;
			if(pai) copia.transform.parent = pai;
			copia.transform.local = origem.transform.local;
			copia.transform.rotLocal = origem.transform.rotLocal;
			copia.transform.localScale = origem.transform.localScale;
			mapa[origem] = copia;
			mapa[origem.transform] = copia.transform;
			foreach(Component c in origem.componentes.Skip(1)){
				Component novo = (Component) Activator.CreateInstance(c.GetType());
				novo.gameObject = copia;
				copia.componentes.Add(novo);
				mapa[c] = novo;
			}
			foreach(Transform filho in origem.transform.filhos.ToList()) Copiar(filho.gameObject, copia.transform, mapa);
			return copia;
		}

		// O efeito vem no fim do quadro.
		public static void Destroy(Object obj){ Motor.destruir.Add(obj); }

		public static Object FindObjectOfType(Type type){
			return Motor.Componentes<Component>().FirstOrDefault(type.IsInstanceOfType);
		}

		public static void DontDestroyOnLoad(Object target){
			(target as GameObject ?? ((Component) target).gameObject).manter = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		internal bool manter;
		bool prefab;
		internal List<Component> componentes = new List<Component>();

		public GameObject(string name) : this(name, false) {}

		// Um prefab fica fora do nível: sem quadros, não é achado nem destruído ao trocar de nível.
		internal GameObject(string name, bool prefab){
			this.name = name;
			this.prefab = prefab;
			Transform t = new Transform();
			t.gameObject = this;
			componentes.Add(t);
			if(!prefab) Motor.objetos.Add(this);
		}

		public Transform transform { get { return (Transform) componentes[0]; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public T AddComponent<T>() where T : Component, new(){
			T c = new T();
			c.gameObject = this;
			componentes.Add(c);
			if(!prefab) Motor.Despertar(c);
			return c;
		}

		public bool CompareTag(string tag){ return this.tag == tag; }
		public Component GetComponent(Type type){ return componentes.FirstOrDefault(type.IsInstanceOfType); }
		public T GetComponent<T>() where T : Component { return (T) GetComponent(typeof(T)); }
		public T[] GetComponents<T>(){ return componentes.OfType<T>().ToArray(); }

		public Component[] GetComponentsInChildren(Type type){
			return transform.Todos().SelectMany(t => t.gameObject.componentes).Where(type.IsInstanceOfType).ToArray();
		}

		public static GameObject FindWithTag(string tag){ return Motor.Vivos().FirstOrDefault(o => o.tag == tag); }

		public void SendMessage(string methodName, object value){
			if(!Mensagem(methodName, value)) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		internal bool Mensagem(string metodo, object valor){
			bool achou = false;
			foreach(Component c in componentes.ToList()) achou |= Motor.Enviar(c, metodo, valor);
			return achou;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		public Animation animation { get { return gameObject.GetComponent<Animation>(); } }
		public Component GetComponent(Type type){ return gameObject.GetComponent(type); }
	}

	public class MonoBehaviour : Component {
		internal bool iniciado;

		// Roda até o primeiro yield já aqui, como no motor.
		public Coroutine StartCoroutine(IEnumerator routine){ return Motor.Iniciar(this, routine); }
		public Coroutine StartCoroutine_Auto(IEnumerator routine){ return Motor.Iniciar(this, routine); }
		public static void print(object message){ Debug.Log(message); }
	}

	public class Coroutine {
		internal MonoBehaviour dono;
		internal IEnumerator rotina;
		internal float ate;
		internal int quadro;
	}

	public class Transform : Component {
		internal Vector3 local;
		internal Quaternion rotLocal = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform pai;
		internal List<Transform> filhos = new List<Transform>();

		public Vector3 position {
			get { return pai ? pai.position + pai.rotation * local : local; }
			set { local = pai ? pai.rotation.Inversa() * (value - pai.position) : value; }
		}

		public Quaternion rotation {
			get { return pai ? pai.rotation * rotLocal : rotLocal; }
			set { rotLocal = pai ? pai.rotation.Inversa() * value : value; }
		}

		// Mantém a posição e a rotação no mundo, como no motor.
		public Transform parent {
			get { return pai; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if(pai != null) pai.filhos.Remove(this);
				pai = value;
				if(pai != null) pai.filhos.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Transform FindChild(string name){ return filhos.FirstOrDefault(f => f.gameObject.name == name); }
		public Vector3 TransformDirection(Vector3 direction){ return rotation * direction; }
		public void Rotate(Vector3 axis, float angle){ rotLocal = rotLocal * Quaternion.AngleAxis(angle, axis); }

		internal IEnumerable<Transform> Todos(){
			return new[] { this }.Concat(filhos.ToList().SelectMany(f => f.Todos()));
		}
	}

	public class ExecuteInEditMode : Attribute {}
}
