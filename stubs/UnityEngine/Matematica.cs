// Stand-in for the Unity engine (not the engine): vectors, rotations, matrices, rects, colours and
// random numbers, the real math for the members that the game's scripts and the start call.
using System;
using System.Globalization;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y){ this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return (float) Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d){ return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a){ return a * d; }

		internal static Vector3 Cruz(Vector3 a, Vector3 b){
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public override string ToString(){ return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w){ this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion operator *(Quaternion a, Quaternion b){
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v){
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = 2 * Vector3.Cruz(u, v);
			return v + q.w * t + Vector3.Cruz(u, t);
		}

		internal Quaternion Inversa(){
			float n = x * x + y * y + z * z + w * w;
			return new Quaternion(-x / n, -y / n, -z / n, w / n);
		}

		public static Quaternion AngleAxis(float angle, Vector3 axis){
			float m = axis.magnitude;
			if(m < 1e-6f) return identity;
			double r = angle * Math.PI / 360;
			float s = (float) Math.Sin(r) / m;
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float) Math.Cos(r));
		}

		// Ordem do motor: z, depois x, depois y.
		public static Quaternion Euler(float x, float y, float z){
			return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
		}

		public Vector3 eulerAngles {
			get {
				double sx = Math.Clamp(-2 * (y * z - w * x), -1, 1), ay, az = 0;
				if(Math.Abs(sx) > 0.9999) ay = Math.Atan2(2 * (w * y - x * z), 1 - 2 * (y * y + z * z));
				else {
					ay = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
					az = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				}
				return new Vector3(Graus(Math.Asin(sx)), Graus(ay), Graus(az));
			}
			set { this = Euler(value.x, value.y, value.z); }
		}

		static float Graus(double radianos){ return (float) ((radianos * 180 / Math.PI % 360 + 360) % 360); }

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t){
			t = Math.Clamp(t, 0, 1);
			float d = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if(d < 0){ d = -d; b = new Quaternion(-b.x, -b.y, -b.z, -b.w); }
			double ka = 1 - t, kb = t;
			if(d < 0.9995f){
				double angulo = Math.Acos(d);
				ka = Math.Sin(ka * angulo) / Math.Sin(angulo);
				kb = Math.Sin(t * angulo) / Math.Sin(angulo);
			}
			Quaternion r = new Quaternion((float) (ka * a.x + kb * b.x), (float) (ka * a.y + kb * b.y), (float) (ka * a.z + kb * b.z), (float) (ka * a.w + kb * b.w));
			float n = (float) Math.Sqrt(r.x * r.x + r.y * r.y + r.z * r.z + r.w * r.w);
			return new Quaternion(r.x / n, r.y / n, r.z / n, r.w / n);
		}
	}

	public struct Matrix4x4 {
		// As três colunas de rotação com escala, e a translação.
		Vector3 cx, cy, cz, t;

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s){
			return new Matrix4x4 { cx = q * new Vector3(s.x, 0, 0), cy = q * new Vector3(0, s.y, 0), cz = q * new Vector3(0, 0, s.z), t = pos };
		}

		internal Vector3 Aplicar(Vector3 p){ return cx * p.x + cy * p.y + cz * p.z + t; }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height){ this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 point){ return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a){ this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color blue { get { return new Color(0, 0, 1, 1); } }
	}

	public static class Random {
		static System.Random sorteio = new System.Random();

		public static int seed { set { sorteio = new System.Random(value); } }

		// Com inteiros o máximo fica de fora.
		public static int Range(int min, int max){ return max > min ? sorteio.Next(min, max) : min; }
		/// <summary>
		/// NextDouble is below 1, so max is never returned here, unlike Unity, whose float Range
		/// can return max.
		/// </summary>
		public static float Range(float min, float max){ return min + (float) sorteio.NextDouble() * (max - min); }

		// Uma rotação uniforme.
		public static Quaternion rotation {
			get {
				double u = sorteio.NextDouble(), a = 2 * Math.PI * sorteio.NextDouble(), b = 2 * Math.PI * sorteio.NextDouble();
				double p = Math.Sqrt(1 - u), q = Math.Sqrt(u);
				return new Quaternion((float) (p * Math.Sin(a)), (float) (p * Math.Cos(a)), (float) (q * Math.Sin(b)), (float) (q * Math.Cos(b)));
			}
		}
	}
}
