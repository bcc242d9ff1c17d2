// Stands in for Unity's engine: its values and helpers.
using System;

namespace UnityEngine
{
	public record struct Vector3 (float x, float y, float z)
	{
		public static Vector3 operator * (Vector3 v, float d) => new Vector3 (v.x * d, v.y * d, v.z * d);
		// Host side: the physics step adds velocities.
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
	}

	public struct Quaternion
	{
		/// <summary>
		/// The struct holds no rotation, so this equals its default; in Unity, identity is
		/// (0,0,0,1).
		/// </summary>
		public static Quaternion identity => new Quaternion ();
	}

	public record struct Color (float r, float g, float b, float a = 1);

	public record struct Color32 (byte r, byte g, byte b, byte a)
	{
		public static implicit operator Color (Color32 c) => new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
	}

	public record struct Rect (float x, float y, float width, float height);

	public enum KeyCode { Return, Escape, Space, UpArrow, DownArrow, LeftArrow, RightArrow }

	public static class Mathf
	{
		public static float Clamp (float value, float min, float max) => value < min ? min : value > max ? max : value;
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		public static int Range (int min, int max) => random.Next (Math.Min (min, max), Math.Max (min, max));
		public static float Range (float min, float max) => min + random.Next (int.MaxValue) / (float)(int.MaxValue - 1) * (max - min);
	}
}
