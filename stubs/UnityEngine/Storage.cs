// Stand-in for Unity's PlayerPrefs and Resources. PlayerPrefs keeps ints in a text file that the
// host names, written on every set. Resources.Load reads Resources/{path}.json beside the build
// output: one entry per component type, its fields by name, enum values by name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static string _filePath = "PlayerPrefs.txt";
		static Dictionary<string, int> _values;

		public static string FilePath
		{
			get { return _filePath; }
			set
			{
				_filePath = value;
				_values = null;
			}
		}

		static Dictionary<string, int> Values
		{
			get
			{
				if (_values == null)
				{
					_values = new Dictionary<string, int>();
					if (File.Exists(_filePath))
					{
						foreach (string line in File.ReadAllLines(_filePath))
						{
							int at = line.LastIndexOf('=');
							if (at < 0) continue;
							_values[line.Substring(0, at)] = int.Parse(line.Substring(at + 1));
						}
					}
				}
				return _values;
			}
		}

		public static int GetInt(string key)
		{
			return Values.TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		static void Save()
		{
			File.WriteAllLines(_filePath, Values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Resources
	{
		static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };

		// A prefab, not in the scene and not awake; null where no file is
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
			if (!File.Exists(file))
				return null;
			GameObject prefab = new GameObject(Path.GetFileName(path), true);
			using (JsonDocument document = JsonDocument.Parse(File.ReadAllText(file)))
			{
				foreach (JsonProperty entry in document.RootElement.EnumerateObject())
				{
					Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(entry.Name)).First(t => t != null);
					Component component = prefab.Attach(type);
					foreach (JsonProperty field in entry.Value.EnumerateObject())
					{
						FieldInfo info = type.GetField(field.Name);
						info.SetValue(component, field.Value.Deserialize(info.FieldType, Options));
					}
				}
			}
			return prefab;
		}
	}
}
