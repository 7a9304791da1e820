// Stand-in for the Unity engine's asset loading: Resources, reading assets from JSON files.
//
// ASSET FILE FORMAT
// Resources.Load(path) reads <Application.dataPath>/Resources/<path>.json (path with '/', no extension); one asset a file.
// Resources.LoadAll(folder) loads every *.json file under Resources/<folder>, subfolders included, in path order.
//
//   {
//     "$type": "PetHotel.GameLogic.Items.ItemSettings",
//     "itemName": "Item.Bone",
//     "type": "Food",
//     "image": "$blank",
//     "components": [ { "$type": "PetHotel.GameLogic.Items.FoodComponent", "item": { "$ref": "Items/Bone" } } ]
//   }
//
// "$type" is the full name of the asset's class, a ScriptableObject (namespace.Class, nested classes as Outer+Inner),
// looked up in every loaded assembly. Every other key is the name of a serialized field of that class: a public or
// [SerializeField] instance field, base classes included, as the field is named in the code (private fields too). A key
// that names no such field is an error. A field left out keeps its initializer or, if that is null, the serializer's
// default: "" for a string, an empty array or list, a new object (defaults filled likewise) for a [Serializable] class.
//
// Values, by the type of the field:
//   bool, number, string      true / false, 12 / 1.5, "text"  (null on any field that is not a reference: keep the value)
//   enum                      "Name"; flags as "A, B"; or a number (e.g. -1 for all bits)
//   array, List<T>            [ value, ... ]  (each value by the element type)
//   [Serializable] class or struct, and Vector2, Vector3, Quaternion, Color, Color32, Rect
//                             { "field": value, ... }, e.g. {"x": 1, "y": 2, "z": 0}; fields left out keep their value
//   a UnityEngine.Object type (assets, art, prefabs):
//     null                    no reference
//     {"$ref": "Path/Name"}   the asset in file Path/Name.json, through Resources.Load: one object per path, so a
//                             reference back to the file being read (or a cycle of files) gives the same object
//     {"$type": "Full.Name", "field": value, ...}
//                             a sub-asset stored inside this file (item and animal components, statemachine nodes,
//                             transitions, conditions and actions ...): a new ScriptableObject of that class, read like
//                             a file
//     "$blank"                missing art (Sprite, Texture2D, Font, Material, AudioObject ...): the one blank object of
//                             the field's type, shared by every "$blank" of that type
//     {"$prefab": "Name", "components": ["Full.Type.Name", ...]}
//                             a prefab (GameObject or component field): a root GameObject named Name carrying a
//                             Transform and these components with their defaults, and nothing else (list
//                             "UnityEngine.RectTransform" for a RectTransform); kept out of the scene until
//                             Object.Instantiate clones it. A component field gets the root's component of its type.
//                             One prefab per name: later references may leave "components" out.
//
// Loading: the object is constructed (field initializers), given the serializer's defaults, cached under its file,
// named after the file (without ".json") and filled from the JSON in file order; then Awake and OnEnable are sent
// (Unity's rule: the most-derived declaration, private included) to its sub-assets in file order, last to the asset.
// Sub-assets are named "". A missing file gives null, as does an asset whose class is not the requested type. The caches
// (assets, blanks and prefabs) are dropped by EngineHost.Reset. Bad data throws InvalidDataException naming the file.
namespace UnityEngine
{
	using System.Linq;

	/// <summary>Loads assets by path from the Resources folder under <see cref="Application.dataPath"/> (format: see the file header).</summary>
	public static class Resources
	{
		#region Public methods

		public static T Load<T>(string path) where T : Object
		{
			return AssetLoader.Load(path) as T;
		}

		public static T[] LoadAll<T>(string folder) where T : Object
		{
			return AssetLoader.LoadAll(folder).OfType<T>().ToArray();
		}

		#endregion
	}
}
