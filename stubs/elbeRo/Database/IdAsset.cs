// Stand-in for the maker's framework (elbeRo): IdAsset, a ScriptableObject with a unique id.
using UnityEngine;

namespace elbeRo.Database
{
	/// <summary>A ScriptableObject with a unique id (serialized field <c>id</c>). Declares no OnEnable: subclasses declare their own.</summary>
	public abstract class IdAsset : ScriptableObject, IIdAsset
	{
		#region Constants
		public const string InvalidId = "";
		#endregion

		#region Fields
		[SerializeField]
		private string id;
		#endregion

		#region Properties
		public string Id
		{
			get { return this.id; }
		}
		#endregion
	}
}
