// Stand-in for the rest of the Unity engine that the scripts call: Debug, Screen, Handheld, PlayerPrefs,
// Animation, AudioSource, Collider, Rigidbody, Physics and HeaderAttribute. Plain, in memory; the only
// physics is OverlapSphere and AddExplosionForce.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum AndroidActivityIndicatorStyle { DontShow = -1, Large, InversedLarge, Small, InversedSmall }

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator() { }
	}

	/// <summary> Unity's own PlayerPrefs, held in memory: 0 or "" for a missing key. </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { return values.TryGetValue(key, out var v) && v is int i ? i : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { return values.TryGetValue(key, out var v) && v is string s ? s : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
	}

	public class Animation : Behaviour
	{
		string playing;

		public void CrossFade(string animation, float fadeLength) { playing = animation; }
		public bool IsPlaying(string animation) { return playing == animation; }
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		public float volume = 1;
	}

	public class Collider : Component { }

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		/// <summary>
		/// Pushes the body away from the centre, taken upwardsModifier lower to lift it, by a force that
		/// fades to nothing at the radius.
		/// </summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			float distance = Vector3.Distance(transform.position, explosionPosition);
			if (distance > explosionRadius) return;
			var away = (transform.position - (explosionPosition - Vector3.up * upwardsModifier)).normalized;
			velocity = velocity + away * (explosionForce * (1 - distance / explosionRadius));
		}
	}

	public static class Physics
	{
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Object.FindObjectsOfType<Collider>().Where(c => Vector3.Distance(c.transform.position, position) <= radius).ToArray();
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}
}
