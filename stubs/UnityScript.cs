// Stand-in for UnityScript.Lang.Array, UnityScript's growing list.
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		private readonly List<object> items = new List<object>();

		// Setting an index past the end grows the list.
		public object this[int index]
		{
			get => items[index];
			set
			{
				while (items.Count <= index)
					items.Add(null);
				items[index] = value;
			}
		}

		public int length => items.Count;
		public int Count => items.Count;

		public void push(object value) => items.Add(value);
		public void clear() => items.Clear();
		public void Clear() => items.Clear();
		public string join(string separator) => string.Join(separator, items);
		public IEnumerator GetEnumerator() => items.GetEnumerator();

		public static explicit operator Array(System.Array values)
		{
			Array array = new Array();
			foreach (object value in values)
				array.push(value);
			return array;
		}
	}
}
