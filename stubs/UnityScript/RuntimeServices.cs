// Stands in for the Boo runtime's RuntimeServices (Boo.Lang.Runtime), which UnityScript compiled to C# calls for
// its dynamic operators: string addition, unboxing, truth, equality and coercion. Only the members the code calls.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, object rhs) => lhs + rhs;

		public static int UnboxInt32(object value) => value is int i ? i : ((IConvertible)value).ToInt32(CultureInfo.InvariantCulture);

		// null is false, a bool is itself, an engine object is true while it is alive, anything else is true.
		public static bool ToBool(object value) => value is bool b ? b : value is UnityEngine.Object o ? (bool)o : value != null;

		public static bool EqualityOperator(object lhs, object rhs) => ReferenceEquals(lhs, rhs) || (lhs != null ? lhs.Equals(rhs) : rhs.Equals(null));

		// A value already of the type (or null) is returned as it is; a plain value (number, string) is converted;
		// anything else is left to the caller's cast.
		public static object Coerce(object value, Type toType) =>
			value == null || toType.IsInstanceOfType(value) || !(value is IConvertible) ? value : Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
	}
}
