// Stand-in for the Unity engine, which can't be had here: its math types, with only the members that src/
// and example/ call. The math itself hands on to System.Numerics.
using System;
using System.Globalization;
using Num = System.Numerics;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		internal Vector3(Num.Vector3 v) : this(v.X, v.Y, v.Z) {
		}

		internal Num.Vector3 N => new Num.Vector3(x, y, z);

		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 left => new Vector3(-1, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.N + b.N);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.N - b.N);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.N);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.N * d);

		/// <summary>Equal within the engine's small tolerance, so directions computed two ways compare equal.</summary>
		public static bool operator ==(Vector3 a, Vector3 b) => (a.N - b.N).LengthSquared() < 1e-10f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object other) => other is Vector3 v && N.Equals(v.N);
		public override int GetHashCode() => N.GetHashCode();

		public static float Distance(Vector3 a, Vector3 b) => Num.Vector3.Distance(a.N, b.N);

		public void Normalize() {
			float length = N.Length();
			this = length > 1e-5f ? new Vector3(N / length) : new Vector3(0, 0, 0);
		}

		// Rounding, then adding 0 (which turns -0 into 0), prints a value just under 0 as 0.0, not -0.0.
		public override string ToString() =>
			string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", MathF.Round(x, 1) + 0f, MathF.Round(y, 1) + 0f, MathF.Round(z, 1) + 0f);
	}

	public struct Quaternion {
		internal Num.Quaternion q;

		internal Quaternion(Num.Quaternion q) {
			this.q = q;
		}

		public static Quaternion identity => new Quaternion(Num.Quaternion.Identity);

		/// <summary>Degrees about z, then x, then y, as the engine orders them.</summary>
		public static Quaternion Euler(float x, float y, float z) {
			float toRadians = MathF.PI / 180;
			return new Quaternion(Num.Quaternion.CreateFromYawPitchRoll(y * toRadians, x * toRadians, z * toRadians));
		}

		public static Quaternion Inverse(Quaternion rotation) => new Quaternion(Num.Quaternion.Inverse(rotation.q));
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);
		public static Vector3 operator *(Quaternion rotation, Vector3 point) => new Vector3(Num.Vector3.Transform(point.N, rotation.q));
	}

	public struct Matrix4x4 {
		internal Num.Matrix4x4 m;

		public static Matrix4x4 identity => new Matrix4x4 { m = Num.Matrix4x4.Identity };

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) =>
			new Matrix4x4 { m = Num.Matrix4x4.CreateScale(s.N) * Num.Matrix4x4.CreateFromQuaternion(q.q) * Num.Matrix4x4.CreateTranslation(pos.N) };

		internal Vector3 MultiplyPoint(Vector3 point) => new Vector3(Num.Vector3.Transform(point.N, m));
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		internal bool Contains(float pointX, float pointY) => pointX >= x && pointX < x + width && pointY >= y && pointY < y + height;

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, width, height);
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		/// <summary>A float within both bounds.</summary>
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);

		/// <summary>An int from min up to, not including, max.</summary>
		public static int Range(int min, int max) => random.Next(min, max);
	}
}
