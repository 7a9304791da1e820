// Stand-in for the maker's framework (elbeRo): InputHelper, the pointer position.
using UnityEngine;

namespace elbeRo
{
	/// <summary>Input helpers.</summary>
	public static class InputHelper
	{
		#region Methods
		public static Vector3 GetInputScreenPosition()
		{
			return Input.mousePosition;
		}
		#endregion
	}
}
