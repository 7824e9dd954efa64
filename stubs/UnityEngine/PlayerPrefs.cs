// Stand-in for the Unity engine's PlayerPrefs: key/value settings kept in a file (Engine.PrefsPath).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public sealed class PlayerPrefs
	{
		internal static Dictionary<string, object> prefs;

		// File format: one "type<TAB>key<TAB>value" line per key, with \\, \t, \n escaped.
		static Dictionary<string, object> Prefs
		{
			get
			{
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, object>();
				if (File.Exists(Engine.PrefsPath))
					foreach (string line in File.ReadAllLines(Engine.PrefsPath))
					{
						string[] p = line.Split('\t');
						if (p.Length != 3) continue;
						string k = Unescape(p[1]), v = Unescape(p[2]);
						if (p[0] == "i") prefs[k] = int.Parse(v, CultureInfo.InvariantCulture);
						else if (p[0] == "f") prefs[k] = float.Parse(v, CultureInfo.InvariantCulture);
						else prefs[k] = v;
					}
				return prefs;
			}
		}
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
				char c = s[++i];
				b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return b.ToString();
		}
		/// <summary>
		/// Every set rewrites the whole file at once, unlike Unity, which writes prefs to disk on
		/// Save or when the application quits.
		/// </summary>
		static void Set(string key, object value)
		{
			Prefs[key] = value;
			StringBuilder b = new StringBuilder();
			foreach (KeyValuePair<string, object> e in prefs)
			{
				string t = e.Value is int ? "i" : e.Value is float ? "f" : "s";
				string v = e.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : e.Value.ToString();
				b.Append(t).Append('\t').Append(Escape(e.Key)).Append('\t').Append(Escape(v)).Append('\n');
			}
			File.WriteAllText(Engine.PrefsPath, b.ToString());
		}
		static T Get<T>(string key, T defaultValue) { object v; return Prefs.TryGetValue(key, out v) && v is T t ? t : defaultValue; }

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
	}
}
