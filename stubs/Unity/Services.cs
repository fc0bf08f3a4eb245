// Stands in for the Unity engine (not on these machines): resources, web requests and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class Resources
	{
		// A Texture2D named path, with the size of Resources/path.png beside the build output.
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file)) return null;
			Texture2D t = png(File.ReadAllBytes(file));
			t.name = path;
			return t;
		}

		// A PNG keeps its width and height at bytes 16 and 20.
		internal static Texture2D png(byte[] data)
		{
			return new Texture2D(bigEndian(data, 16), bigEndian(data, 20));
		}

		static int bigEndian(byte[] data, int at)
		{
			if (data.Length < at + 4) return 0;
			return data[at] << 24 | data[at + 1] << 16 | data[at + 2] << 8 | data[at + 3];
		}
	}

	// Gets its URL over HTTP; a failure is reported in error.
	public class WWW
	{
		Task<byte[]> request;

		public WWW(string url)
		{
			request = new HttpClient().GetByteArrayAsync(url);
		}

		public bool isDone { get { return request.IsCompleted; } }

		public string error
		{
			get { return request.IsFaulted ? request.Exception.InnerException.Message : null; }
		}

		public string text { get { return Encoding.UTF8.GetString(request.Result); } }

		public Texture2D texture { get { return Resources.png(request.Result); } }
	}

	// Kept in a file, one key and value a line, at the path that the host sets.
	public class PlayerPrefs
	{
		static string file;
		static Dictionary<string, string> prefs;

		public static string path
		{
			get { return file; }
			set { file = value; prefs = null; }
		}

		static Dictionary<string, string> all()
		{
			if (prefs != null) return prefs;
			prefs = new Dictionary<string, string>();
			if (file != null && File.Exists(file))
			{
				foreach (string line in File.ReadAllLines(file))
				{
					int tab = line.IndexOf('\t');
					if (tab > 0) prefs[line.Substring(0, tab)] = line.Substring(tab + 1);
				}
			}
			return prefs;
		}

		public static bool HasKey(string key)
		{
			return all().ContainsKey(key);
		}

		public static void SetString(string key, string value)
		{
			all()[key] = value;
		}

		public static string GetString(string key)
		{
			string value;
			return all().TryGetValue(key, out value) ? value : string.Empty;
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static int GetInt(string key)
		{
			int value;
			return int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
		}

		public static void SetFloat(string key, float value)
		{
			SetString(key, value.ToString("R", CultureInfo.InvariantCulture));
		}

		public static float GetFloat(string key)
		{
			float value;
			return float.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
		}

		// Throws where the file can't be written.
		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in all())
			{
				lines.Add(pair.Key + "\t" + pair.Value);
			}
			File.WriteAllLines(file, lines.ToArray());
		}
	}
}
