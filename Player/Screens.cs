// Builds an iGUI screen as its scene file would hold it: a root object with iGUIRoot and the screen's code
// component, and under it one object an element. The tree is written as names, "a b(c d) -e": b holds c and d,
// and a leading '-' starts the element hidden. Each element's type is that of the code component's field of
// its name, or of the parameter of its handlers (name_Click(iGUIButton caller)), made as the editor makes it
// (onCreate, with the root's skin). Children are laid out in a
// grid of four columns and three rows of their container (a list box fills its cell).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using iGUI;
using UnityEngine;

namespace Player
{
	public static class Screens
	{
		public static T Build<T>(string rootName, string tree, GUISkin skin, Action<T> inspector = null) where T : MonoBehaviour
		{
			var go = new GameObject(rootName);
			go.SetActive(false);
			var root = go.AddComponent<iGUIRoot>();
			root.variableName = "root1";
			root.guiSkin = iGUIRoot.skin = skin;
			T code = go.AddComponent<T>();
			inspector?.Invoke(code);
			var tokens = new Queue<string>(tree.Replace("(", " ( ").Replace(")", " ) ").Split(new[] { ' ', '\n', '\r', '\t' }, StringSplitOptions.RemoveEmptyEntries));
			AddChildren(go.transform, typeof(T), tokens);
			go.SetActive(true);
			return code;
		}

		static void AddChildren(Transform parent, Type code, Queue<string> tokens)
		{
			var made = new List<iGUIElement>();
			while (tokens.Count > 0 && tokens.Peek() != ")")
			{
				string name = tokens.Dequeue();
				bool hidden = name.StartsWith("-");
				name = name.TrimStart('-');
				var g = new GameObject(name);
				g.transform.parent = parent;
				var e = (iGUIElement)g.AddComponent(TypeOf(code, name));
				e.onCreate();
				e.variableName = name;
				e.enabled = !hidden;
				made.Add(e);
				if (tokens.Count > 0 && tokens.Peek() == "(")
				{
					tokens.Dequeue();
					AddChildren(g.transform, code, tokens);
					tokens.Dequeue();
				}
			}
			bool top = parent.GetComponent<iGUIElement>() is null or iGUIRoot;
			for (int i = 0; i < made.Count; i++)
				made[i].positionAndSize = top && !(made[i] is iGUIWindow) ? new Rect(0, 0, 1, 1)
					: top ? new Rect(40, 20, 400, 280)
					: new Rect(4 + i % 4 * 0.25f * Cell(parent).x, 4 + i / 4 * Cell(parent).y / 3, 0.25f * Cell(parent).x - 8, made[i] is iGUIListBox ? Cell(parent).y / 3 - 8 : 40);
		}

		static Vector2 Cell(Transform container) => container.GetComponent<iGUIWindow>() != null ? new Vector2(400, 280) : new Vector2(UnityEngine.Screen.width, UnityEngine.Screen.height);

		static Type TypeOf(Type code, string name)
		{
			FieldInfo f = code.GetField(name);
			if (f != null && typeof(iGUIElement).IsAssignableFrom(f.FieldType)) return f.FieldType;
			MethodInfo m = code.GetMethods().First(x => x.Name.StartsWith(name + "_") && x.GetParameters().Length == 1);
			return m.GetParameters()[0].ParameterType;
		}
	}
}
