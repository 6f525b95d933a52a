
/*
 * Builds absolute tree positions for test nodes by putting a stored parent path in front of a part
 * index and one to three chapter numbers. SetParent stores a copy of the parent path in a static
 * field that every GetAbsoluteTreeIndex overload reads, so it has to be called first. The test
 * root does this in its constructor. A new array is returned on each call, so callers may change
 * the result freely.
 */
namespace SolleVel.General
{
	public static class cPartTreeIndex
	{
		// static methods
		public static void SetParent(int[] parent_tree_index)
		{
			// A null or empty parent path clears the prefix, so results then start directly with
			// the part index.
			if ((parent_tree_index != null) && (parent_tree_index.Length > 0))
			{
				// The path is copied element by element, so later changes to the caller's array do
				// not shift stored positions.
				absolute_parent_tree_index = new int[parent_tree_index.Length];
				for (int i = 0; i < parent_tree_index.Length; i++)
					absolute_parent_tree_index[i] = parent_tree_index[i];
			}
			else
				absolute_parent_tree_index = null;
		}

		// four-digit
		public static int[] GetAbsoluteTreeIndex(int part_index, int chapter1, int chapter2, int chapter3)
		{
			int length = 0;
			if (absolute_parent_tree_index != null)
				length = absolute_parent_tree_index.Length;
			// Example: with a stored parent {3, 1}, the call (2, 4, 1, 0) returns {3, 1, 2, 4, 1,
			// 0}. With no parent it returns {2, 4, 1, 0}.
			int[] x = new int[length + 4];
			for (int i = 0; i < length; i++)
				x[i] = absolute_parent_tree_index[i];
			x[length + 0] = part_index;
			x[length + 1] = chapter1;
			x[length + 2] = chapter2;
			x[length + 3] = chapter3;
			return x;
		}


		// three-digit
		public static int[] GetAbsoluteTreeIndex(int part_index, int chapter1, int chapter2)
		{
			int length = 0;
			if (absolute_parent_tree_index != null)
				length = absolute_parent_tree_index.Length;
			int[] x = new int[length + 3];
			for (int i = 0; i < length; i++)
				x[i] = absolute_parent_tree_index[i];
			x[length + 0] = part_index;
			x[length + 1] = chapter1;
			x[length + 2] = chapter2;
			return x;
		}

		// two-digit
		public static int[] GetAbsoluteTreeIndex(int part_index, int chapter1)
		{
			int length = 0;
			if (absolute_parent_tree_index != null)
				length = absolute_parent_tree_index.Length;
			int[] x = new int[length + 2];
			for (int i = 0; i < length; i++)
				x[i] = absolute_parent_tree_index[i];
			x[length + 0] = part_index;
			x[length + 1] = chapter1;
			return x;
		}

		/// <summary>
		/// This field is shared process-wide, so each SetParent call replaces the prefix for all
		/// later calls.
		/// </summary>
		public static int[] absolute_parent_tree_index = null;
		public static int PART_101 = 1;
		public static int PART_102 = 2;
	}
}
