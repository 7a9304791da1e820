// Stand-in for the maker's framework (elbeRo): AbstractDatabase<T>, an asset listing the assets of one kind.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace elbeRo.Database
{
	/// <summary>
	/// An asset listing the assets of type T (serialized field <c>assets</c>, in order). The
	/// databases live in <c>Resources/Databases/</c>, where <see cref="Data"/> finds them.
	/// </summary>
	public abstract class AbstractDatabase<T> : ScriptableObject, IDatabase where T : ScriptableObject, IIdAsset
	{
		#region Fields
		[SerializeField]
		private List<T> assets = new List<T>();
		#endregion

		#region Methods
		/// <summary>
		/// Gets every asset that matches, in order.
		/// </summary>
		public List<T> FindAll(Predicate<T> match)
		{
			return this.assets.FindAll(a => a && match(a));
		}

		/// <summary>
		/// Gets the first asset that matches, or null.
		/// </summary>
		public T FindFirst(Predicate<T> match)
		{
			return this.assets.Find(a => a && match(a));
		}

		/// <summary>
		/// Gets the number of assets.
		/// </summary>
		public int GetAssetCount()
		{
			return this.assets.Count;
		}

		/// <summary>
		/// Gets the asset at <paramref name="index"/>.
		/// </summary>
		public T GetAssetAt(int index)
		{
			return this.assets[index];
		}

		/// <inheritdoc/>
		IIdAsset IDatabase.FindAsset(string id)
		{
			return this.assets.Find(a => a && a.Id == id);
		}
		#endregion
	}
}
