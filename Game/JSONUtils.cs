using System.Collections;
using System.Text.Json;

/// <summary>
/// Turns JSON text into the values UnityScript code walks: an object becomes a Hashtable, an array a
/// UnityScript.Lang.Array, a string a string, a whole number an int (other numbers a double), true/false a bool.
/// The parsing itself is the framework's (System.Text.Json); bad JSON throws. The top value must be an object.
/// </summary>
public class JSONUtils {
	public static Hashtable ParseJSON ( string json  ){
		using (JsonDocument doc = JsonDocument.Parse(json)) {
			return (Hashtable)ToValue(doc.RootElement);
		}
	}

	static object ToValue ( JsonElement e  ){
		switch (e.ValueKind) {
			case JsonValueKind.Object:
			var table = new Hashtable();
			foreach (JsonProperty p in e.EnumerateObject()) table[p.Name] = ToValue(p.Value);
			return table;
			case JsonValueKind.Array:
			var array = new UnityScript.Lang.Array();
			foreach (JsonElement x in e.EnumerateArray()) array.Push(ToValue(x));
			return array;
			case JsonValueKind.String:
			return e.GetString();
			case JsonValueKind.Number:
			return e.TryGetInt32(out int i) ? (object)i : e.GetDouble();
			case JsonValueKind.True:
			return true;
			case JsonValueKind.False:
			return false;
		}
		return null;
	}
}
