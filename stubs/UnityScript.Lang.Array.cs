// Stand-in for UnityScript's dynamic array (UnityScript.Lang.Array), as the scripts use it.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		private readonly List<object> _items;

		public Array()
		{
			_items = new List<object>();
		}

		public Array(params object[] items)
		{
			_items = new List<object>(items);
		}

		/// <summary>Any .NET array, such as int[], becomes an Array of its elements.</summary>
		public static implicit operator Array(System.Array items)
		{
			var array = new Array();
			foreach (object item in items)
			{
				array._items.Add(item);
			}
			return array;
		}

		public int length => _items.Count;

		public object this[int index]
		{
			get => _items[index];
			set => _items[index] = value;
		}

		public void push(object value) => _items.Add(value);

		/// <summary>Removes count items from start.</summary>
		public void splice(int start, int count) => _items.RemoveRange(start, System.Math.Min(count, _items.Count - start));

		public void RemoveAt(int index) => _items.RemoveAt(index);
	}
}
