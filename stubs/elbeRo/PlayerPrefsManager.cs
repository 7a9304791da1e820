// Stand-in for the maker's framework (elbeRo): PlayerPrefsManager, saved settings and records in one file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using UnityEngine;

namespace elbeRo
{
	/// <summary>Keeps key/value pairs in one file, <c>PlayerPrefs.xml</c> under Application.persistentDataPath (a DataContract-serialized Dictionary&lt;string, string&gt;). Objects are stored as their DataContract XML; bools as "True"/"False", or, with a secret, as a hash of key, value and secret. Changes reach the file on <see cref="Save"/> and, as the engine's PlayerPrefs do, when the game quits (EngineHost.Quit); the file is read on first use.</summary>
	public static class PlayerPrefsManager
	{
		#region Constants
		private const string FileName = "PlayerPrefs.xml";
		#endregion

		#region Fields
		private static Dictionary<string, string> values;
		#endregion

		#region Constructors
		static PlayerPrefsManager()
		{
			EngineHost.Resetting += () => values = null;
			EngineHost.Quitting += () =>
			{
				if (values != null)
				{
					Save();
				}
			};
		}
		#endregion

		#region Properties
		private static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, FileName); }
		}

		private static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(FilePath))
					{
						using (FileStream stream = File.OpenRead(FilePath))
						{
							values = (Dictionary<string, string>)new DataContractSerializer(typeof(Dictionary<string, string>)).ReadObject(stream);
						}
					}
				}

				return values;
			}
		}
		#endregion

		#region Methods
		public static T GetObject<T>(string key, T defaultValue)
		{
			string xml;
			if (!Values.TryGetValue(key, out xml))
			{
				return defaultValue;
			}

			using (XmlReader reader = XmlReader.Create(new StringReader(xml)))
			{
				return (T)new DataContractSerializer(typeof(T)).ReadObject(reader);
			}
		}

		public static void SetObject(string key, object value)
		{
			if (value == null)
			{
				Values.Remove(key);
				return;
			}

			StringBuilder xml = new StringBuilder();
			using (XmlWriter writer = XmlWriter.Create(xml))
			{
				new DataContractSerializer(value.GetType()).WriteObject(writer, value);
			}

			Values[key] = xml.ToString();
		}

		public static bool GetBool(string key, bool defaultValue = false, string encryptionSecret = null)
		{
			string stored;
			if (!Values.TryGetValue(key, out stored))
			{
				return defaultValue;
			}

			if (stored == Encode(key, true, encryptionSecret))
			{
				return true;
			}

			if (stored == Encode(key, false, encryptionSecret))
			{
				return false;
			}

			return defaultValue;
		}

		public static void SetBool(string key, bool value, string encryptionSecret = null)
		{
			Values[key] = Encode(key, value, encryptionSecret);
		}

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			XmlWriterSettings settings = new XmlWriterSettings { Indent = true };
			using (XmlWriter writer = XmlWriter.Create(FilePath, settings))
			{
				new DataContractSerializer(typeof(Dictionary<string, string>)).WriteObject(writer, Values);
			}
		}

		private static string Encode(string key, bool value, string secret)
		{
			string text = value ? bool.TrueString : bool.FalseString;
			if (string.IsNullOrEmpty(secret))
			{
				return text;
			}

			byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(key + "\n" + text + "\n" + secret));
			return Convert.ToHexString(hash);
		}
		#endregion
	}
}
