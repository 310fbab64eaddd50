// Stand-in for the Unity engine (not the engine): the immediate-mode GUI. It keeps what was drawn in
// each frame (Motor.desenhados) for the host to show, and a Button answers a touch begun inside it.
using System.Collections.Generic;

namespace UnityEngine {
	public class GUIStyle {
		public string name;
		public static implicit operator GUIStyle(string styleName){ return new GUIStyle { name = styleName }; }
	}

	public class GUISkin : Object {
		public GUIStyle[] customStyles;
	}

	// Um elemento desenhado: tipo, texto, estilo e o retângulo na tela.
	public class ElementoGUI {
		public string tipo, texto, estilo;
		public Rect tela;
	}

	public static class GUI {
		public static GUISkin skin;
		public static Matrix4x4 matrix;
		internal static bool usado;
		static Vector2 grupo;
		static Stack<Vector2> grupos = new Stack<Vector2>();

		// Cada OnGUI começa sem matriz, sem pele e fora de grupos.
		internal static void Reiniciar(){
			matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));
			skin = null;
			grupo = new Vector2(0, 0);
			grupos.Clear();
		}

		public static void Label(Rect position, string text, GUIStyle style = null){ Desenhar("Label", position, text, style); }
		public static void Box(Rect position, string text){ Desenhar("Box", position, text, null); }

		// Um toque só aperta um botão por quadro.
		public static bool Button(Rect position, string text, GUIStyle style = null){
			Rect tela = Desenhar("Button", position, text, style);
			if(usado) return false;
			foreach(Touch t in Input.toques)
				if(t.phase == TouchPhase.Began && tela.Contains(new Vector2(t.position.x, Screen.height - t.position.y))) return usado = true;
			return false;
		}

		public static void BeginGroup(Rect position){
			grupos.Push(grupo);
			grupo = new Vector2(grupo.x + position.x, grupo.y + position.y);
		}

		public static void EndGroup(){ grupo = grupos.Pop(); }

		static Rect Desenhar(string tipo, Rect r, string texto, GUIStyle estilo){
			Vector3 a = matrix.Aplicar(new Vector3(grupo.x + r.x, grupo.y + r.y, 0));
			Vector3 b = matrix.Aplicar(new Vector3(grupo.x + r.x + r.width, grupo.y + r.y + r.height, 0));
			Rect tela = new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
			Motor.desenhados.Add(new ElementoGUI { tipo = tipo, texto = texto, estilo = estilo != null ? estilo.name : null, tela = tela });
			return tela;
		}
	}
}
