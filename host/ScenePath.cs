namespace PetHotel.Host
{
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using UnityEngine;

	/// <summary>
	/// Names active objects by their hierarchy path (names from the root, joined by '/'); among active siblings of
	/// the same name, each segment carries '#n' (1-based) so that every active object has a path of its own.
	/// </summary>
	public static class ScenePath
	{
		#region Public methods

		/// <summary>The active root objects, in the order the engine lists them.</summary>
		/// <returns>The roots.</returns>
		public static List<Transform> Roots()
		{
			List<Transform> roots = new List<Transform>();
			foreach (GameObject go in Object.FindObjectsOfType<GameObject>())
			{
				if (!go.transform.parent)
				{
					roots.Add(go.transform);
				}
			}

			return roots;
		}

		/// <summary>The active children of a transform, in sibling order.</summary>
		/// <param name="parent">The parent.</param>
		/// <returns>The children.</returns>
		public static List<Transform> ActiveChildren(Transform parent)
		{
			List<Transform> children = new List<Transform>();
			for (int i = 0; i < parent.childCount; i++)
			{
				Transform child = parent.GetChild(i);
				if (child.gameObject.activeSelf)
				{
					children.Add(child);
				}
			}

			return children;
		}

		/// <summary>The path segment of an active object: its name, with '#n' if an active sibling shares the name.</summary>
		/// <param name="t">The object.</param>
		/// <returns>The segment.</returns>
		public static string Segment(Transform t)
		{
			List<Transform> siblings = t.parent ? ActiveChildren(t.parent) : Roots();
			List<Transform> same = siblings.Where(s => s.name == t.name).ToList();
			return same.Count > 1 ? t.name + "#" + (same.IndexOf(t) + 1) : t.name;
		}

		/// <summary>The full path of an active object.</summary>
		/// <param name="t">The object.</param>
		/// <returns>The path.</returns>
		public static string Of(Transform t)
		{
			return Of(t, null);
		}

		/// <summary>The path of an active object, starting below <paramref name="above"/> (or at the root if null).</summary>
		/// <param name="t">The object.</param>
		/// <param name="above">The ancestor where the path starts, not included.</param>
		/// <returns>The path.</returns>
		public static string Of(Transform t, Transform above)
		{
			List<string> segments = new List<string>();
			for (Transform c = t; c && c != above; c = c.parent)
			{
				segments.Insert(0, Segment(c));
			}

			return string.Join("/", segments);
		}

		/// <summary>
		/// Finds the one active object whose path ends with the given path; a segment may be given with or
		/// without its '#n'. Prints one line if none or several match.
		/// </summary>
		/// <param name="path">The path or its end.</param>
		/// <param name="output">Where the failure line goes.</param>
		/// <param name="found">The object found.</param>
		/// <returns>True if exactly one object matches.</returns>
		public static bool TryFind(string path, TextWriter output, out GameObject found)
		{
			found = null;
			string[] query = path.Split('/').Where(s => s.Length > 0).ToArray();
			if (query.Length == 0)
			{
				output.WriteLine("no path given");
				return false;
			}

			List<Transform> matches = new List<Transform>();
			foreach (Transform root in Roots())
			{
				Collect(root, query, matches);
			}

			if (matches.Count == 0)
			{
				output.WriteLine("unknown path '" + path + "': no active object has it (try show)");
				return false;
			}

			if (matches.Count > 1)
			{
				output.WriteLine("ambiguous path '" + path + "': " + matches.Count + " active objects have it: "
					+ string.Join(", ", matches.Take(5).Select(m => Of(m))) + (matches.Count > 5 ? ", ..." : string.Empty));
				return false;
			}

			found = matches[0].gameObject;
			return true;
		}

		#endregion

		#region Private methods

		/// <summary>Adds every active object at or below <paramref name="t"/> whose path ends with the query.</summary>
		/// <param name="t">The object.</param>
		/// <param name="query">The query segments.</param>
		/// <param name="matches">The matches.</param>
		private static void Collect(Transform t, string[] query, List<Transform> matches)
		{
			if (EndsWith(t, query))
			{
				matches.Add(t);
			}

			foreach (Transform child in ActiveChildren(t))
			{
				Collect(child, query, matches);
			}
		}

		/// <summary>Whether the path of <paramref name="t"/> ends with the query segments.</summary>
		/// <param name="t">The object.</param>
		/// <param name="query">The query segments.</param>
		/// <returns>True if it does.</returns>
		private static bool EndsWith(Transform t, string[] query)
		{
			Transform c = t;
			for (int i = query.Length - 1; i >= 0; i--)
			{
				if (!c || (query[i] != c.name && (query[i].IndexOf('#') < 0 || query[i] != Segment(c))))
				{
					return false;
				}

				c = c.parent;
			}

			return true;
		}

		#endregion
	}
}
