// Stands in for the Parse SDK (score backend): a saved object is printed, not sent; no network, no account.
// SaveAsync answers at once.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;

namespace Parse
{
	public class ParseObject
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		readonly string className;

		public ParseObject(string className) { this.className = className; }

		public object this[string key] { set => values[key] = value; }

		public Task SaveAsync()
		{
			EngineHost.log("Parse: save " + className + " " + string.Join(", ", values.Select(p => p.Key + "=" + p.Value)));
			return Task.CompletedTask;
		}
	}
}
