// Stand-in for the Unity engine: the serializer's rules (which fields are serialized, and the defaults it fills in).
namespace UnityEngine
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Reflection;
	using System.Runtime.CompilerServices;

	/// <summary>The fields Unity's serializer would store, and the values it gives fields it leaves empty. Used by CreateInstance, AddComponent, Instantiate and the asset loader.</summary>
	internal static class SerializedFields
	{
		#region Fields

		private const int MaxDepth = 10;

		private static readonly Dictionary<Type, FieldInfo[]> cache = new Dictionary<Type, FieldInfo[]>();

		#endregion

		#region Public methods

		public static IEnumerable<FieldInfo> Of(Type t)
		{
			lock (cache)
			{
				FieldInfo[] fields;
				if (!cache.TryGetValue(t, out fields))
				{
					List<FieldInfo> list = new List<FieldInfo>();
					List<Type> chain = new List<Type>();
					for (Type c = t; c != null && c != typeof(object); c = c.BaseType)
					{
						chain.Insert(0, c);
					}

					foreach (Type c in chain)
					{
						foreach (FieldInfo f in c.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						{
							bool marked = f.IsPublic || f.IsDefined(typeof(SerializeField), true);
							if (marked && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly && IsSerializableType(f.FieldType))
							{
								list.Add(f);
							}
						}
					}

					fields = list.ToArray();
					cache[t] = fields;
				}

				return fields;
			}
		}

		public static void ApplyDefaults(object o)
		{
			ApplyDefaults(o, 0);
		}

		public static bool IsSerializableType(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
			{
				return true;
			}

			if (t.IsArray)
			{
				return t.GetArrayRank() == 1 && IsElementType(t.GetElementType());
			}

			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				return IsElementType(t.GetGenericArguments()[0]);
			}

			return IsSerializableClassOrStruct(t);
		}

		#endregion

		#region Private methods

		private static void ApplyDefaults(object o, int depth)
		{
			if (o == null || depth >= MaxDepth)
			{
				return;
			}

			foreach (FieldInfo f in Of(o.GetType()))
			{
				Type t = f.FieldType;
				object value = f.GetValue(o);
				if (t == typeof(string))
				{
					if (value == null)
					{
						f.SetValue(o, string.Empty);
					}
				}
				else if (t.IsArray)
				{
					if (value == null)
					{
						f.SetValue(o, Array.CreateInstance(t.GetElementType(), 0));
					}
				}
				else if (typeof(IList).IsAssignableFrom(t))
				{
					if (value == null)
					{
						f.SetValue(o, Activator.CreateInstance(t));
					}
				}
				else if (IsSerializableClassOrStruct(t))
				{
					if (value == null)
					{
						value = NewInstance(t);
					}

					ApplyDefaults(value, depth + 1);
					f.SetValue(o, value);
				}
			}
		}

		internal static object NewInstance(Type t)
		{
			ConstructorInfo ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return ctor != null ? ctor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(t);
		}

		private static bool IsElementType(Type t)
		{
			return !t.IsArray && !(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) && IsSerializableType(t);
		}

		internal static bool IsSerializableClassOrStruct(Type t)
		{
			return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !t.IsInterface && !t.IsPrimitive && !t.IsEnum && !t.IsPointer
				&& !typeof(Delegate).IsAssignableFrom(t) && !typeof(Object).IsAssignableFrom(t)
				&& (t.Namespace == null || !t.Namespace.StartsWith("System", StringComparison.Ordinal))
				&& !t.IsGenericTypeDefinition;
		}

		#endregion
	}
}
