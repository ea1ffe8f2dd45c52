using System.Collections.Generic;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace Lorlarex.InteropUC.Extensions
{
    /// <summary>
    /// Remembers which node of a tree list had the focus, by the key in the given column, so the
    /// focus comes back to that node after the tree is built again.
    /// </summary>
    public class TreeListViewState
    {
        private readonly TreeList treeList;
        private object focusedKey;

        public TreeListViewState(TreeList treeList)
        {
            this.treeList = treeList;
        }

        public void SaveState(int keyColumn)
        {
            focusedKey = treeList.FocusedNode == null ? null : treeList.FocusedNode.GetValue(keyColumn);
        }

        public void LoadState(int keyColumn)
        {
            if (focusedKey == null)
                return;
            foreach (TreeListNode node in AllNodes(treeList.Nodes))
            {
                if (focusedKey.Equals(node.GetValue(keyColumn)))
                {
                    treeList.FocusedNode = node;
                    return;
                }
            }
        }

        private static IEnumerable<TreeListNode> AllNodes(TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                yield return node;
                foreach (var child in AllNodes(node.Nodes))
                    yield return child;
            }
        }
    }
}
