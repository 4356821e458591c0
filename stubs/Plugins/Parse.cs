// Stands in for the Parse SDK (score backend): a saved object is kept in memory on this machine and
// printed; no network, no account. SaveAsync answers at once.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;

namespace Parse
{
	public class ParseObject
	{
		public static readonly List<ParseObject> saved = new List<ParseObject>();
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public string ClassName { get; }

		public ParseObject(string className) { ClassName = className; }

		public object this[string key] { get => values[key]; set => values[key] = value; }

		public Task SaveAsync()
		{
			saved.Add(this);
			EngineHost.log("Parse: save " + ClassName + " " + string.Join(", ", values.Select(p => p.Key + "=" + p.Value)));
			return Task.CompletedTask;
		}
	}
}
