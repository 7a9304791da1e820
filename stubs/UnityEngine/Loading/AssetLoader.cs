// Stand-in for the Unity engine's asset loading: reads one asset file (JSON, format in Resources.cs) into objects.
namespace UnityEngine
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.IO;
	using System.Reflection;
	using System.Text.Json;

	/// <summary>Reads asset files for <see cref="Resources"/> and keeps what it loaded: assets by file, blank art by type, prefabs by name. One instance reads one file.</summary>
	internal sealed class AssetLoader
	{
		#region Fields

		private static readonly Dictionary<string, ScriptableObject> assets = new Dictionary<string, ScriptableObject>();

		private static readonly Dictionary<Type, Object> blanks = new Dictionary<Type, Object>();

		private static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		private static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

		private readonly string file;

		private readonly List<ScriptableObject> subAssets = new List<ScriptableObject>();

		#endregion

		#region Constructors

		static AssetLoader()
		{
			EngineHost.Resetting += () =>
			{
				assets.Clear();
				blanks.Clear();
				prefabs.Clear();
			};
		}

		private AssetLoader(string file)
		{
			this.file = file;
		}

		#endregion

		#region Internal methods

		internal static ScriptableObject Load(string path)
		{
			// The asset is read from a JSON file under Resources in Application.dataPath, with
			// ".json" added to the path, unlike Unity, which loads assets packed into the build.
			return LoadFile(Path.GetFullPath(Path.Combine(Application.dataPath, "Resources", path + ".json")));
		}

		internal static List<ScriptableObject> LoadAll(string folder)
		{
			List<ScriptableObject> found = new List<ScriptableObject>();
			string directory = Path.GetFullPath(Path.Combine(Application.dataPath, "Resources", folder));
			if (Directory.Exists(directory))
			{
				// Only .json files are read, each as one ScriptableObject, unlike Unity's
				// Resources.LoadAll, which returns assets of every type under the path.
				string[] files = Directory.GetFiles(directory, "*.json", SearchOption.AllDirectories);
				Array.Sort(files, StringComparer.Ordinal);
				foreach (string file in files)
				{
					found.Add(LoadFile(file));
				}
			}

			return found;
		}

		#endregion

		#region Private methods

		private static ScriptableObject LoadFile(string file)
		{
			ScriptableObject asset = null;
			if ((assets.TryGetValue(file, out asset) && asset) || !File.Exists(file))
			{
				return asset;
			}

			JsonDocument parsed;
			try
			{
				parsed = JsonDocument.Parse(File.ReadAllText(file));
			}
			catch (JsonException e)
			{
				throw new InvalidDataException(file + ": " + e.Message, e);
			}

			using (JsonDocument document = parsed)
			{
				AssetLoader loader = new AssetLoader(file);
				asset = loader.Create(document.RootElement);
				asset.name = Path.GetFileNameWithoutExtension(file);
				assets[file] = asset;
				loader.Fill(asset, document.RootElement);

				foreach (ScriptableObject sub in loader.subAssets)
				{
					sub.SendCreated();
				}

				asset.SendCreated();
			}

			return asset;
		}

		private ScriptableObject Create(JsonElement element)
		{
			JsonElement name;
			if (element.ValueKind != JsonValueKind.Object || !element.TryGetProperty("$type", out name))
			{
				throw this.Error("an asset must be a JSON object with \"$type\"");
			}

			Type type = this.FindType(name.GetString());
			if (!typeof(ScriptableObject).IsAssignableFrom(type) || type.IsAbstract)
			{
				throw this.Error(type.FullName + " is not a concrete ScriptableObject class");
			}

			return ScriptableObject.CreateRaw(type);
		}

		private void Fill(object target, JsonElement element)
		{
			Type type = target.GetType();
			foreach (JsonProperty property in element.EnumerateObject())
			{
				if (property.Name == "$type")
				{
					continue;
				}

				FieldInfo field = null;
				foreach (FieldInfo f in SerializedFields.Of(type))
				{
					if (f.Name == property.Name)
					{
						field = f;
					}
				}

				if (field == null)
				{
					throw this.Error(type.FullName + " has no serialized field \"" + property.Name + "\"");
				}

				try
				{
					field.SetValue(target, this.Read(property.Value, field.FieldType, field.GetValue(target)));
				}
				catch (Exception e) when (!(e is InvalidDataException))
				{
					throw this.Error(type.FullName + "." + field.Name + ": " + e.Message);
				}
			}
		}

		private object Read(JsonElement value, Type type, object current)
		{
			if (typeof(Object).IsAssignableFrom(type))
			{
				return this.ReadReference(value, type);
			}

			if (value.ValueKind == JsonValueKind.Null)
			{
				return current;
			}

			if (type.IsEnum)
			{
				return value.ValueKind == JsonValueKind.Number ? Enum.ToObject(type, value.GetInt64()) : Enum.Parse(type, value.GetString());
			}

			if (type.IsPrimitive || type == typeof(string))
			{
				return value.Deserialize(type);
			}

			if (type.IsArray || typeof(IList).IsAssignableFrom(type))
			{
				Type elementType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
				IList list = type.IsArray ? Array.CreateInstance(elementType, value.GetArrayLength()) : (IList)Activator.CreateInstance(type);
				int i = 0;
				foreach (JsonElement item in value.EnumerateArray())
				{
					object element = this.Read(item, elementType, null);
					if (type.IsArray)
					{
						list[i++] = element;
					}
					else
					{
						list.Add(element);
					}
				}

				return list;
			}

			object nested = current;
			if (nested == null)
			{
				nested = SerializedFields.NewInstance(type);
				SerializedFields.ApplyDefaults(nested);
			}

			this.Fill(nested, value);
			return nested;
		}

		private Object ReadReference(JsonElement value, Type type)
		{
			JsonElement key;
			Object found;
			if (value.ValueKind == JsonValueKind.Null)
			{
				return null;
			}
			else if (value.ValueKind == JsonValueKind.String && value.GetString() == "$blank")
			{
				found = this.Blank(type);
			}
			else if (value.ValueKind != JsonValueKind.Object)
			{
				throw this.Error("a reference to a " + type.Name + " must be null, \"$blank\" or an object with \"$ref\", \"$type\" or \"$prefab\"");
			}
			else if (value.TryGetProperty("$ref", out key))
			{
				found = Load(key.GetString());
				if (found == null)
				{
					throw this.Error("no asset file for \"$ref\": \"" + key.GetString() + "\"");
				}
			}
			else if (value.TryGetProperty("$prefab", out key))
			{
				found = this.Prefab(key.GetString(), value, type);
			}
			else
			{
				ScriptableObject sub = this.Create(value);
				this.subAssets.Add(sub);
				this.Fill(sub, value);
				found = sub;
			}

			if (!type.IsInstanceOfType(found))
			{
				throw this.Error(found.GetType().FullName + " is not a " + type.FullName);
			}

			return found;
		}

		private Object Blank(Type type)
		{
			Object blank;
			if (!blanks.TryGetValue(type, out blank) || !blank)
			{
				if (type.IsAbstract || typeof(GameObject).IsAssignableFrom(type) || typeof(Component).IsAssignableFrom(type))
				{
					throw this.Error("\"$blank\" cannot stand for a " + type.FullName);
				}

				ScriptableObject asset = typeof(ScriptableObject).IsAssignableFrom(type) ? ScriptableObject.CreateRaw(type) : null;
				blank = asset ?? (Object)Activator.CreateInstance(type, true);
				blank.name = "Blank";
				blanks[type] = blank;
				if (asset != null)
				{
					asset.SendCreated();
				}
			}

			return blank;
		}

		private Object Prefab(string name, JsonElement value, Type type)
		{
			List<Type> componentTypes = new List<Type>();
			JsonElement components;
			if (value.TryGetProperty("components", out components))
			{
				foreach (JsonElement component in components.EnumerateArray())
				{
					componentTypes.Add(this.FindType(component.GetString()));
				}
			}

			GameObject root;
			if (!prefabs.TryGetValue(name, out root) || !root)
			{
				// A prefab here is a bare root object holding the listed component types with
				// their defaults; its fields are never read from the file and it has no children,
				// unlike a Unity prefab, which keeps its saved hierarchy and field values.
				root = GameObject.CreateAsset(name, componentTypes.Contains(typeof(RectTransform)));
				prefabs[name] = root;
			}

			foreach (Type componentType in componentTypes)
			{
				if (!root.GetComponent(componentType))
				{
					root.AddComponent(componentType);
				}
			}

			if (type.IsAssignableFrom(typeof(GameObject)))
			{
				return root;
			}

			Component found = root.GetComponent(type);
			if (!found)
			{
				throw this.Error("prefab \"" + name + "\" has no " + type.FullName);
			}

			return found;
		}

		private Type FindType(string name)
		{
			Type type;
			if (!types.TryGetValue(name ?? string.Empty, out type))
			{
				foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				{
					type = type ?? assembly.GetType(name ?? string.Empty);
				}

				if (type == null)
				{
					throw this.Error("no type \"" + name + "\" in the loaded assemblies");
				}

				types[name] = type;
			}

			return type;
		}

		private InvalidDataException Error(string message)
		{
			return new InvalidDataException(this.file + ": " + message);
		}

		#endregion
	}
}
