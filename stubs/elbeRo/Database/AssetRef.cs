// Stand-in for the maker's framework (elbeRo): AssetRef<T>, a saved reference to an asset by its id.
using System;
using System.Runtime.Serialization;
using UnityEngine;

namespace elbeRo.Database
{
	/// <summary>A reference to an asset that is saved as the asset's id and resolved through <see cref="Data.TryGetAsset{T}"/>.</summary>
	[Serializable]
	[DataContract]
	public struct AssetRef<T> where T : class, IIdAsset
	{
		#region Fields
		[SerializeField]
		[DataMember]
		private string id;
		#endregion

		#region Operators
		public static implicit operator AssetRef<T>(T asset)
		{
			AssetRef<T> reference = new AssetRef<T>();
			reference.id = asset == null ? IdAsset.InvalidId : asset.Id;
			return reference;
		}

		public static implicit operator T(AssetRef<T> reference)
		{
			T asset;
			Data.TryGetAsset(reference.id, out asset);
			return asset;
		}
		#endregion
	}
}
