// Stand-in for the game engine's serializer as Instantiate uses it: copies a hierarchy and the
// serialized fields of its components, re-pointing references inside the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	static class Copier
	{
		internal static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag };
			copy.SetActiveRaw(source.activeSelf);
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components.Skip(1))
			{
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = copy;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children)
				CopyTree(child.gameObject, map).transform.SetParentRaw(copy.transform);
			return copy;
		}

		static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (Type t = type; t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly && (f.IsPublic || t.Assembly == typeof(Object).Assembly || f.IsDefined(typeof(SerializeField), false))
						&& !(t == typeof(Behaviour) && f.Name != "isEnabled"))
						yield return f;
		}

		internal static void CopyFields(object source, object target, Dictionary<object, object> map)
		{
			foreach (FieldInfo f in Fields(source.GetType()))
			{
				object value;
				if (TryCopy(f.GetValue(source), f.FieldType, map, out value)) f.SetValue(target, value);
			}
		}

		/// <summary>False for what the serializer leaves alone (dictionaries, delegates, plain classes not marked serializable).</summary>
		static bool TryCopy(object v, Type type, Dictionary<object, object> map, out object result)
		{
			result = v;
			if (v == null || type.IsValueType || v is string) return true;
			if (v is Object)
			{
				object mapped;
				if (map.TryGetValue(v, out mapped)) result = mapped;
				return true;
			}
			if (v is Array)
			{
				var a = (Array)v;
				Array copy = Array.CreateInstance(type.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
				{
					object e;
					TryCopy(a.GetValue(i), type.GetElementType(), map, out e);
					copy.SetValue(e, i);
				}
				result = copy;
				return true;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				var list = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)v)
				{
					object e;
					TryCopy(item, type.GetGenericArguments()[0], map, out e);
					list.Add(e);
				}
				result = list;
				return true;
			}
			if (!type.IsDefined(typeof(SerializableAttribute), false) || type.IsSubclassOf(typeof(Delegate)) || typeof(IDictionary).IsAssignableFrom(type)) return false;
			result = Activator.CreateInstance(v.GetType(), true);
			CopyFields(v, result, map);
			return true;
		}
	}
}
