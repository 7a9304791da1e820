// Stand-in for the maker's framework (elbeRo): SerializedQuaternion, a Quaternion the DataContract serializer can save.
using System;
using System.Runtime.Serialization;
using UnityEngine;

namespace elbeRo.Serialization
{
	/// <summary>A Quaternion in a form the DataContract serializer saves; converts both ways.</summary>
	[Serializable]
	[DataContract]
	public struct SerializedQuaternion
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

		[SerializeField]
		[DataMember]
		private float w;
		#endregion

		#region Operators
		public static implicit operator SerializedQuaternion(Quaternion q)
		{
			SerializedQuaternion s = new SerializedQuaternion();
			s.x = q.x;
			s.y = q.y;
			s.z = q.z;
			s.w = q.w;
			return s;
		}

		public static implicit operator Quaternion(SerializedQuaternion s)
		{
			return new Quaternion(s.x, s.y, s.z, s.w);
		}
		#endregion
	}
}
