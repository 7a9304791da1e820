// Stand-in for the maker's framework (elbeRo): AbstractDatabase<T>, an asset listing the assets of one kind.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace elbeRo.Database
{
	/// <summary>An asset listing the assets of type T (serialized field <c>assets</c>, in order). The databases live in <c>Resources/Databases/</c>, where <see cref="Data"/> finds them.</summary>
	public abstract class AbstractDatabase<T> : ScriptableObject, IDatabase where T : ScriptableObject, IIdAsset
	{
		#region Fields
		[SerializeField]
		private List<T> assets = new List<T>();
		#endregion

		#region Methods
		public List<T> FindAll(Predicate<T> match)
		{
			return this.assets.FindAll(a => a && match(a));
		}

		public T FindFirst(Predicate<T> match)
		{
			return this.assets.Find(a => a && match(a));
		}

		public int GetAssetCount()
		{
			return this.assets.Count;
		}

		public T GetAssetAt(int index)
		{
			return this.assets[index];
		}

		IIdAsset IDatabase.FindAsset(string id)
		{
			return this.assets.Find(a => a && a.Id == id);
		}
		#endregion
	}
}
