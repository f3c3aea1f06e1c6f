// Stand-in for Unity's PlayerPrefs: int and float keys, kept in a text file ("int Key 1" a line) so
// that progress survives a restart; the file is written by Save and on quit.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		static readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		static string file;

		internal static void Load (string path) {
			file = path;
			ints.Clear();
			floats.Clear();
			if (!File.Exists(path)) return;
			foreach (string[] line in File.ReadAllLines(path).Select(l => l.Split(' '))) {
				if (line[0] == "int") ints[line[1]] = int.Parse(line[2], CultureInfo.InvariantCulture);
				else floats[line[1]] = float.Parse(line[2], CultureInfo.InvariantCulture);
			}
		}

		public static int GetInt (string key) { return ints.TryGetValue(key, out int value) ? value : 0; }
		public static void SetInt (string key, int value) { ints[key] = value; }
		public static float GetFloat (string key) { return floats.TryGetValue(key, out float value) ? value : 0; }
		public static void SetFloat (string key, float value) { floats[key] = value; }

		public static void Save () {
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			File.WriteAllLines(file, ints.Select(p => "int " + p.Key + " " + p.Value.ToString(CultureInfo.InvariantCulture))
				.Concat(floats.Select(p => "float " + p.Key + " " + p.Value.ToString("R", CultureInfo.InvariantCulture))));
		}
	}
}
