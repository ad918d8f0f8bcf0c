using System.Collections.Generic;

namespace Grid
{
	/// <summary>
	/// A growable array of 32-bit values. GridControl keeps the top offsets of its screen rows in
	/// it, the bottom of the last row as the final entry.
	/// </summary>
	public class DwordArray
	{
		private List<int> values = new List<int>();

		public int count()
		{
			return values.Count;
		}

		public int get(int idx)
		{
			return values[idx];
		}

		public void add(int value)
		{
			values.Add(value);
		}

		public void clear()
		{
			values.Clear();
		}
	}
}
