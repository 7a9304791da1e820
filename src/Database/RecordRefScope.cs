using System;
using System.Collections.Generic;
using elbeRo.Serialization;

namespace PetHotel.Database
{
	/// <summary>
	/// Joins record references to their records while one record graph (a player record) is being
	/// deserialized. Records register themselves by Guid and references ask to be resolved; both
	/// meet when the graph's root ends its deserialization. A load and a Clone each have their own
	/// scope, so a reference never resolves into another copy of the same records.
	/// </summary>
	internal static class RecordRefScope
	{
		#region Variables
		/// <summary>The open scope of this thread, or null.</summary>
		[ThreadStatic]
		private static Scope current;
		#endregion


		#region Methods
		/// <summary>
		/// Opens a scope; the root of a record graph calls this when its deserialization starts. A
		/// scope left open by a failed deserialization is dropped.
		/// </summary>
		public static void Begin()
		{
			current = new Scope();
		}

		/// <summary>
		/// Resolves every reference deferred in the scope, in the order they came, and closes it.
		/// Does nothing without an open scope.
		/// </summary>
		public static void End()
		{
			Scope scope = current;
			if (scope == null)
			{
				return;
			}

			// The scope stays open while resolving, so TryGet still sees its records.
			for (int i = 0; i < scope.Deferred.Count; i++)
			{
				scope.Deferred[i]();
			}

			current = null;
		}

		/// <summary>
		/// Registers a deserialized record by its Guid. Without an open scope nothing refers to it, so
		/// nothing is kept.
		/// </summary>
		/// <param name="record">The record.</param>
		public static void Register(SerializedUnique record)
		{
			if (current != null && record != null && !string.IsNullOrEmpty(record.Guid))
			{
				current.Records[record.Guid] = record;
			}
		}

		/// <summary>Defers the resolution of a reference until the graph is complete.</summary>
		/// <param name="resolve">Called once from End.</param>
		/// <returns>false if no scope is open, so the reference cannot be resolved.</returns>
		public static bool Defer(Action resolve)
		{
			if (current == null)
			{
				return false;
			}

			current.Deferred.Add(resolve);
			return true;
		}

		/// <summary>Looks up a record of the open scope by Guid.</summary>
		/// <typeparam name="T">The record type.</typeparam>
		/// <param name="guid">The Guid.</param>
		/// <param name="record">The record, or null.</param>
		/// <returns>true if a record of that type was registered under the Guid.</returns>
		public static bool TryGet<T>(string guid, out T record) where T : SerializedUnique
		{
			record = null;
			SerializedUnique found;
			if (current != null && guid != null && current.Records.TryGetValue(guid, out found))
			{
				record = found as T;
			}

			return record != null;
		}
		#endregion


		#region Nested classes
		/// <summary>The records and pending references of one graph.</summary>
		private sealed class Scope
		{
			/// <summary>The records by Guid.</summary>
			public readonly Dictionary<string, SerializedUnique> Records = new Dictionary<string, SerializedUnique>();

			/// <summary>The pending resolutions.</summary>
			public readonly List<Action> Deferred = new List<Action>();
		}
		#endregion
	}
}
