	/*
	 * A general tree whose nodes hold an object array and an ordered list of children, addressed
	 * by paths of 1-based child indices. A path such as {2, 1} means the first child of the second
	 * child; GetTreeNode and AddTreeNode take the first index, copy the rest into a shorter array
	 * and recurse. A null or empty path means the node itself. aTestsequence.CreateTest uses
	 * CreateChildNode to hang each test under its parent's node.
	 */
	using System;
	using System.Collections.Generic;

	namespace GeneralInterfaces
	{
		public class cObjectTree
		{
			//Attributes
			public const int[] ROOT = null;
			public List<cObjectTree> child_nodes = new List<cObjectTree>();
			public object[] content;
			//Methods
			public cObjectTree GetTreeNode(int[] tree_index)
			{
				if (tree_index == null)
				{
					return this;
				}
				if (tree_index.Length > 0)
				{
					// Indices are 1-based: 0, negatives and values past the child count give null.
					int child_index = tree_index[0] - 1;
					if (child_index >= 0 && child_index < child_nodes.Count)
					{
						if (tree_index.Length > 1)
						{
							int[] new_tree_index = new int[tree_index.Length - 1];
							for (int i = 1;i < tree_index.Length;i++)
							{
								new_tree_index[i - 1] = tree_index[i];
							}
							return child_nodes[child_index].GetTreeNode(new_tree_index);
						}
						else
						{
							return child_nodes[child_index].GetTreeNode(null);
						}
					}
					else
					{
						return null;
					}
				}
				else
				{
					return this;
				}
			}
			/// <summary>
			/// Returns false for a null node or an index out of range at any level; otherwise
			/// appends the node as the last child of the addressed node.
			/// </summary>
			public bool AddTreeNode(cObjectTree node, int[] tree_index)
			{
				if (node == null)
				{
					return false;
				}
				if (tree_index == null)
				{
					child_nodes.Add(node);
					return true;
				}
				if (tree_index.Length > 0)
				{
					int child_index = tree_index[0] - 1;
					if (child_index >= 0 && child_index < child_nodes.Count)
					{
						if (tree_index.Length > 1)
						{
							int[] new_tree_index = new int[tree_index.Length - 1];
							for (int i = 1;i < tree_index.Length;i++)
							{
								new_tree_index[i - 1] = tree_index[i];
							}
							return child_nodes[child_index].AddTreeNode(node, new_tree_index);
						}
						else
						{
							return child_nodes[child_index].AddTreeNode(node, null);
						}
					}
					else
					{
						return false;
					}
				}
				else
				{
					child_nodes.Add(node);
					return true;
				}
			}
			/// <summary>
			/// Also 1-based: GetChildNode(1) is the first child.
			/// </summary>
			public cObjectTree GetChildNode(int index)
			{
				index--;
				if (index >= 0 && index < child_nodes.Count)
				{
					return child_nodes[index];
				}
				else
				{
					return null;
				}
			}
			public bool AddChildNode(cObjectTree node)
			{
				if (node == null)
				{
					return false;
				}
				child_nodes.Add(node);
				return true;
			}
			/// <summary>
			/// Wraps the content in a new node appended at the end, so its index equals the new
			/// child count.
			/// </summary>
			public cObjectTree CreateChildNode(object[] content)
			{
				cObjectTree node = new cObjectTree();
				node.content = content;
				AddChildNode(node);
				return node;
			}
		}
	}
