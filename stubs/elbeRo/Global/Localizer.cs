// Stand-in for the maker's framework (elbeRo): Localizer, the string table of the game's texts.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

/// <summary>Looks texts up by loca id. The strings of a language are read from the game's Resources, from <c>Resources/Localization/&lt;Language&gt;.json</c>: one JSON object whose keys are loca ids and whose values are the texts, e.g. <c>{ "Level": "Level {LEVEL}" }</c> (placeholders are written <c>{KEY}</c>, see StringExtensions.Substitute). When a language is loaded, every active behaviour gets the message <c>OnLocalize(Localizer)</c>.</summary>
public sealed class Localizer
{
	#region Constants
	private const string DefaultLanguage = "English";
	#endregion

	#region Static
	private static Localizer current;

	static Localizer()
	{
		EngineHost.Resetting += () => current = null;
	}
	#endregion

	#region Fields
	private readonly Dictionary<string, string> strings;
	#endregion

	#region Constructors
	private Localizer(Dictionary<string, string> strings)
	{
		this.strings = strings;
	}
	#endregion

	#region Static methods
	public static string Get(string locaId, string fallback = null)
	{
		string text;
		if (locaId != null && Current.strings.TryGetValue(locaId, out text))
		{
			return text;
		}

		return fallback ?? locaId;
	}

	public static string GetRandomLocaID(string prefix)
	{
		string start = prefix + ".";
		List<string> ids = Current.strings.Keys.Where(k => k.StartsWith(start, System.StringComparison.Ordinal)).OrderBy(k => k, System.StringComparer.Ordinal).ToList();
		if (ids.Count == 0)
		{
			return prefix;
		}

		return ids[Random.Range(0, ids.Count)];
	}

	private static Localizer Current
	{
		get
		{
			if (current == null)
			{
				current = Load(DefaultLanguage);
				current.SendLocalize();
			}

			return current;
		}
	}

	private static Localizer Load(string language)
	{
		string path = Path.Combine(Application.dataPath, "Resources", "Localization", language + ".json");
		if (!File.Exists(path))
		{
			Debug.LogWarning("Localizer: no strings at " + path);
			return new Localizer(new Dictionary<string, string>());
		}

		Dictionary<string, string> strings = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path));
		return new Localizer(strings ?? new Dictionary<string, string>());
	}
	#endregion

	#region Methods
	private void SendLocalize()
	{
		GameObject[] objects = Object.FindObjectsOfType<GameObject>();
		for (int i = 0; i < objects.Length; i++)
		{
			if (objects[i] && objects[i].transform.parent == null)
			{
				objects[i].BroadcastMessage("OnLocalize", this);
			}
		}
	}
	#endregion
}
