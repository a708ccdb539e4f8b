/*
 * Creates scene objects in code and fills their inspector fields by reflection. Obj makes a named
 * GameObject with an optional parent and local transform, and UI, Text, Image, Button, Camera and
 * Box each build on it and add one kind of component. Add attaches a component and With sets
 * fields on an existing object; both pass each name and value to Set. Set searches the target's
 * type, then each base type, for a field or writable property, and runs the value through Convert
 * to match the declared type.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Host
{
	/// <summary>What a scene file holds: objects, components and inspector fields, set as Unity's loader sets them.</summary>
	public static class Kit
	{
		public static GameObject Obj(string name, Transform parent = null, Vector3? position = null, Vector3? euler = null, Vector3? scale = null)
		{
			var go = new GameObject(name);
			// With worldPositionStays false, the new object keeps an identity local transform
			// under the parent, so the position, angles and scale set next are relative to the
			// parent rather than converted from world space.
			if (parent != null) go.transform.SetParent(parent, false);
			if (position.HasValue) go.transform.localPosition = position.Value;
			if (euler.HasValue) go.transform.localEulerAngles = euler.Value;
			if (scale.HasValue) go.transform.localScale = scale.Value;
			return go;
		}

		/// <summary>Adds a component and sets its fields by name: ("field", value) pairs.</summary>
		public static T Add<T>(this GameObject go, params (string field, object value)[] fields) where T : Component
		{
			var c = go.AddComponent<T>();
			// Pairs are applied in the order given, so a later pair for the same name overwrites
			// an earlier one. An unknown name throws out of Set after the component has already
			// been added.
			foreach (var (field, value) in fields) Set(c, field, value);
			return c;
		}

		public static T With<T>(this T target, params (string field, object value)[] fields)
		{
			foreach (var (field, value) in fields) Set(target, field, value);
			return target;
		}

		/// <summary>Sets a field or property by name, private ones too; a GameObject given for a component field hands on that component, arrays fill lists.</summary>
		public static void Set(object target, string name, object value)
		{
			for (var t = target.GetType(); t != null; t = t.BaseType)
			{
				// DeclaredOnly limits each lookup to members declared on t itself, so the loop
				// climbs the base types to reach private fields declared on base classes. On any
				// one type, a field is found before a property of the same name.
				const BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
				var f = t.GetField(name, flags);
				if (f != null)
				{
					// A static field is set with a null target.
					f.SetValue(f.IsStatic ? null : target, Convert(value, f.FieldType));
					return;
				}
				var p = t.GetProperty(name, flags);
				// A property with no setter is passed over, and the search goes on to the base
				// type.
				if (p != null && p.CanWrite)
				{
					p.SetValue(target, Convert(value, p.PropertyType));
					return;
				}
			}
			throw new MissingFieldException(target.GetType().Name, name);
		}

		private static object Convert(object value, Type type)
		{
			// Null, and values that already fit the target type, pass through unchanged.
			if (value == null || type.IsInstanceOfType(value)) return value;
			// A field typed as a component takes that component from the given GameObject. A
			// GameObject without it throws an ArgumentException naming both.
			if (value is GameObject go && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type) ?? throw new ArgumentException(go.name + " has no " + type.Name);
			if (value is Component c && type == typeof(GameObject)) return c.gameObject;
			// A string is excluded here because it is also an IEnumerable of chars.
			if (value is IEnumerable items && !(value is string))
			{
				// For a List<Vector3> the element type is Vector3. A target that is neither an
				// array nor generic yields null here, so the value falls through to ChangeType
				// below.
				var element = type.IsArray ? type.GetElementType() : type.GetGenericArguments().FirstOrDefault();
				if (element != null)
				{
					// Items are converted one by one, so a GameObject[] given for a component
					// array hands on each object's component.
					var list = items.Cast<object>().Select(i => Convert(i, element)).ToList();
					if (type.IsArray)
					{
						var array = Array.CreateInstance(element, list.Count);
						for (int i = 0; i < list.Count; i++) array.SetValue(list[i], i);
						return array;
					}
					// Any other collection is created with its parameterless constructor and
					// filled through IList.
					var typed = (IList)Activator.CreateInstance(type);
					foreach (var i in list) typed.Add(i);
					return typed;
				}
			}
			if (type.IsEnum && value is string s) return Enum.Parse(type, s);
			// Anything else goes through ChangeType, which turns an int into a float, for example,
			// and throws when no conversion exists.
			return System.Convert.ChangeType(value, type);
		}

		public static GameObject UI(string name, Transform parent, bool active = true)
		{
			var go = Obj(name, parent);
			// Adding a RectTransform replaces the object's plain Transform.
			go.AddComponent<RectTransform>();
			// An object built inactive runs no Awake or OnEnable for its components until
			// something activates it.
			go.SetActive(active);
			return go;
		}

		public static Text Text(string name, Transform parent, string text = "")
		{
			var t = UI(name, parent).AddComponent<Text>();
			t.text = text;
			return t;
		}

		public static Image Image(string name, Transform parent, float fill = 1f)
		{
			var image = UI(name, parent).AddComponent<Image>();
			image.fillAmount = fill;
			return image;
		}

		/// <summary>A UI button whose onClick is wired as the scene file wires it.</summary>
		public static Button Button(string name, Transform parent, params UnityAction[] onClick)
		{
			var b = UI(name, parent).AddComponent<Button>();
			// Listeners are added in the order given, and a click invokes them in that order.
			foreach (var a in onClick) b.onClick.AddListener(a);
			return b;
		}

		public static Camera Camera(string name, Transform parent, Vector3 position, Vector3 euler, bool main = true)
		{
			var go = Obj(name, parent, position, euler);
			// Camera.main looks for a camera tagged MainCamera.
			if (main) go.tag = "MainCamera";
			return go.AddComponent<Camera>();
		}

		/// <summary>A 3D object with a box collider, as a mesh object in the scene.</summary>
		public static GameObject Box(string name, Transform parent, Vector3 position, Vector3? size = null, bool trigger = false)
		{
			var go = Obj(name, parent, position);
			var box = go.AddComponent<BoxCollider>();
			// Without a size the collider is a unit cube centred on the object's origin.
			box.size = size ?? Vector3.one;
			box.isTrigger = trigger;
			return go;
		}
	}
}
