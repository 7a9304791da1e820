// Stand-in for the maker's framework (elbeRo): SerializedVector3, a Vector3 the DataContract serializer can save.
using System;
using System.Runtime.Serialization;
using UnityEngine;

namespace elbeRo.Serialization
{
	/// <summary>A Vector3 in a form the DataContract serializer saves; converts both ways.</summary>
	[Serializable]
	[DataContract]
	public struct SerializedVector3
	{
		#region Fields
		[SerializeField]
		[DataMember]
		private float x;

		[SerializeField]
		[DataMember]
		private float y;

		[SerializeField]
		[DataMember]
		private float z;
		#endregion

		#region Operators
		public static implicit operator SerializedVector3(Vector3 v)
		{
			SerializedVector3 s = new SerializedVector3();
			s.x = v.x;
			s.y = v.y;
			s.z = v.z;
			return s;
		}

		public static implicit operator Vector3(SerializedVector3 s)
		{
			return new Vector3(s.x, s.y, s.z);
		}
		#endregion
	}
}
