// Stand-in for the runtime of the engine's older Boo-based script language: only the members that
// the scripts converted from it call. No registry serves the real one.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>
		/// The language's ==: numbers of different types compare by value, anything else by Equals.
		/// </summary>
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (IsNumber(lhs) && IsNumber(rhs))
			{
				return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			}
			return Equals(lhs, rhs);
		}

		public static string op_Addition(string lhs, string rhs)
		{
			return string.Concat(lhs, rhs);
		}

		/// <summary>
		/// The language's truth: null, false, zero and the empty string are false.
		/// </summary>
		public static bool ToBool(object value)
		{
			if (value is bool || IsNumber(value))
			{
				return Convert.ToDouble(value) != 0;
			}
			return value != null && !Equals(value, string.Empty);
		}

		public static object Coerce(object value, Type toType)
		{
			return value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
		}

		private static bool IsNumber(object value)
		{
			return value is IConvertible && !(value is bool || value is string || value is char || value is DateTime);
		}
	}
}
