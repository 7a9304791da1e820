// Stand-in for the maker's framework (elbeRo): Data, the registry of databases and assets, found through Resources.
using System.Collections.Generic;
using UnityEngine;

namespace elbeRo.Database
{
	/// <summary>Finds the databases, the assets under <c>Resources/Databases/</c> (loaded once with Resources.LoadAll), and assets by id across them.</summary>
	public static class Data
	{
		#region Constants
		private const string DatabaseFolder = "Databases";
		#endregion

		#region Fields
		private static ScriptableObject[] databases;
		#endregion

		#region Constructors
		static Data()
		{
			EngineHost.Resetting += () => databases = null;
		}
		#endregion

		#region Properties
		private static ScriptableObject[] Databases
		{
			get
			{
				if (databases == null)
				{
					databases = Resources.LoadAll<ScriptableObject>(DatabaseFolder);
				}

				return databases;
			}
		}
		#endregion

		#region Methods
		public static bool TryGetDatabase<T>(out AbstractDatabase<T> database) where T : ScriptableObject, IIdAsset
		{
			ScriptableObject[] all = Databases;
			for (int i = 0; i < all.Length; i++)
			{
				database = all[i] as AbstractDatabase<T>;
				if (database)
				{
					return true;
				}
			}

			database = null;
			return false;
		}

		public static bool TryGetAsset<T>(string id, out T asset) where T : class, IIdAsset
		{
			if (!string.IsNullOrEmpty(id))
			{
				ScriptableObject[] all = Databases;
				for (int i = 0; i < all.Length; i++)
				{
					IDatabase database = all[i] as IDatabase;
					asset = database == null ? null : database.FindAsset(id) as T;
					if (asset != null)
					{
						return true;
					}
				}
			}

			asset = null;
			return false;
		}
		#endregion
	}
}
