// Stands in for the UnityScript runtime's growable array (UnityScript.Lang.Array): a list of objects
// that scripts Push onto and turn into a typed array with ToBuiltin. Count and the indexer come from ArrayList.
using System;
using System.Collections;

namespace UnityScript.Lang
{
	public class Array : ArrayList
	{
		public int Push(object value) { Add(value); return Count; }
		public System.Array ToBuiltin(Type type) => ToArray(type);
	}
}
