// Stand-in for the dynamic array of the engine's older UnityScript language: only the members that
// the scripts converted from it call. No registry serves the real one.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		private readonly List<object> items = new List<object>();

		public int length
		{
			get { return items.Count; }
		}

		public object this[int index]
		{
			get { return items[index]; }
			set { items[index] = value; }
		}

		/// <summary>
		/// Appends the value and returns the new length.
		/// </summary>
		public int Push(object value)
		{
			items.Add(value);
			return items.Count;
		}
	}
}
