// Stands in for the UnityScript runtime's UnityRuntimeServices (UnityScript.Lang): the enumerator of a for-in
// loop, and Update, which writes a changed loop variable back into the list being walked.
using System.Collections;

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object obj) => obj is IList list ? new ListWalk(list) : ((IEnumerable)obj).GetEnumerator();

		public static void Update(IEnumerator e, object newValue)
		{
			if (e is ListWalk w && !Equals(w.list[w.index], newValue)) w.list[w.index] = newValue;
		}

		// Walks a list by index, so that Update may set the current item during the loop.
		class ListWalk : IEnumerator
		{
			internal readonly IList list;
			internal int index = -1;
			public ListWalk(IList list) { this.list = list; }
			public object Current => list[index];
			public bool MoveNext() => ++index < list.Count;
			public void Reset() { index = -1; }
		}
	}
}
