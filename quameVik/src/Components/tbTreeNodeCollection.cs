/*
 * Holds the child nodes of one owner node and keeps two structures in step: this ordered list of
 * direct children, and the tree view's single flat control collection, where each node added here
 * is also placed as a control. The many Add overloads build a node with defaults (black text, not
 * a label, no plus/minus) and all lead to InsertNode, either appending (index -1) or inserting at
 * a given position. InsertNode links the node to its owner and tree view, sizes it, finds its slot
 * in the flat control order next to the relevant subtree, and only then records it in the list.
 * Lookup by key has two forms: IndexOfKey scans direct children case-sensitively, while the string
 * indexer searches the whole subtree case-insensitively.
 */
namespace quameVik.Components
{
    /// <summary>
    /// Keeps the class out of the designer toolbox.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    public class tbTreeNodeCollection : System.Collections.CollectionBase
    {
        /// <summary>
        /// The node whose children this collection holds. Every insert reads mOwner.TreeView and
        /// its Controls, so the owner must already belong to a tree view before anything is added.
        /// </summary>
        private tbTreeNode mOwner;
        public tbTreeNodeCollection(tbTreeNode owner)
        {
            mOwner = owner;
        }
        /// <summary>
        /// Appends a node that is already built. It goes through the same checks as the overloads
        /// below, so a null node, or a non-empty name already used by a control in the tree view,
        /// throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual tbTreeNode Add(tbTreeNode node)
        {
            return AddNodeInternal(node);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public tbTreeNode Add(string key, string text)
        {
            return AddNodeInternal(new tbTreeNode(key, text));
        }
        /// <summary>
        /// Overloads that take no colour pass Color.Black, and any flag not given is false. Icon,
        /// count text and tag are set on the node after it is constructed but before it is
        /// inserted, so they are already in place when it joins the tree view's controls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public tbTreeNode Add(string key, string text, System.Drawing.Color foreColor)
        {
            return AddNodeInternal(new tbTreeNode(key, text, foreColor, false, false));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public tbTreeNode Add(string key, string text, System.Drawing.Color foreColor, bool isLabel)
        {
            return AddNodeInternal(new tbTreeNode(key, text, foreColor, isLabel, false));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public tbTreeNode Add(string key, string text, System.Drawing.Color foreColor, bool isLabel, bool showPlusMinus)
        {
            return AddNodeInternal(new tbTreeNode(key, text, foreColor, isLabel, showPlusMinus));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public tbTreeNode Add(string key, string text, bool isLabel)
        {
            return AddNodeInternal(new tbTreeNode(key, text, System.Drawing.Color.Black, isLabel, false));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public tbTreeNode Add(string key, string text, bool isLabel, bool showPlusMinus)
        {
            return AddNodeInternal(new tbTreeNode(key, text, System.Drawing.Color.Black, isLabel, showPlusMinus));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public tbTreeNode Add(string key, string text, bool isLabel, bool showPlusMinus, System.Drawing.Image nodeIcon)
        {
            tbTreeNode node = new tbTreeNode(key, text, System.Drawing.Color.Black, isLabel, showPlusMinus);
            node.NodeIcon = nodeIcon;
            return AddNodeInternal(node);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public tbTreeNode Add(string key, string text, System.Drawing.Image nodeIcon)
        {
            tbTreeNode node = new tbTreeNode(key, text, System.Drawing.Color.Black, false, false);
            node.NodeIcon = nodeIcon;
            return AddNodeInternal(node);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public tbTreeNode Add(string key, string text, System.Drawing.Image nodeIcon, string NodeCountNumber)
        {
            tbTreeNode node = new tbTreeNode(key, text, System.Drawing.Color.Black, false, false);
            node.NodeCountNumber = NodeCountNumber;
            node.NodeIcon = nodeIcon;
            return AddNodeInternal(node);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public tbTreeNode Add(string key, string text, System.Drawing.Image nodeIcon, string nodeCountNumber, object tag)
        {
            tbTreeNode node = new tbTreeNode(key, text, System.Drawing.Color.Black, false, false);
            node.NodeCountNumber = nodeCountNumber;
            node.NodeIcon = nodeIcon;
            node.Tag = System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(tag);
            return AddNodeInternal(node);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public tbTreeNode Add(string key, string text, bool showPlusMinus, System.Drawing.Image nodeIcon)
        {
            tbTreeNode node = new tbTreeNode(key, text, System.Drawing.Color.Black, false, showPlusMinus);
            node.NodeIcon = nodeIcon;
            return AddNodeInternal(node);
        }
        /// <summary>
        /// The indexed overloads mirror the appending ones but pass index to InsertNode. In the
        /// child list the node lands at index and the existing child there moves one place on. An
        /// index equal to Count takes the append path for control placement, and List.Insert still
        /// puts the node last.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual tbTreeNode Add(int index, tbTreeNode node)
        {
            return InsertNode(node, index);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public tbTreeNode Add(int index, string key, string text)
        {
            return InsertNode(new tbTreeNode(key, text), index);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public tbTreeNode Add(int index, string key, string text, System.Drawing.Color foreColor)
        {
            return InsertNode(new tbTreeNode(key, text, foreColor, false, false), index);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public tbTreeNode Add(int index, string key, string text, System.Drawing.Color foreColor, bool isLabel)
        {
            return InsertNode(new tbTreeNode(key, text, foreColor, isLabel, false), index);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public tbTreeNode Add(int index, string key, string text, System.Drawing.Color foreColor, bool isLabel, bool showPlusMinus)
        {
            return InsertNode(new tbTreeNode(key, text, foreColor, isLabel, showPlusMinus), index);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public tbTreeNode Add(int index, string key, string text, bool isLabel)
        {
            return InsertNode(new tbTreeNode(key, text, System.Drawing.Color.Black, isLabel, false), index);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public tbTreeNode Add(int index, string key, string text, bool isLabel, bool showPlusMinus)
        {
            return InsertNode(new tbTreeNode(key, text, System.Drawing.Color.Black, isLabel, showPlusMinus), index);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public tbTreeNode Add(int index, string key, string text, bool isLabel, bool showPlusMinus, System.Drawing.Image nodeIcon)
        {
            tbTreeNode node = new tbTreeNode(key, text, System.Drawing.Color.Black, isLabel, showPlusMinus);
            node.NodeIcon = nodeIcon;
            return InsertNode(node, index);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public tbTreeNode Add(int index, string key, string text, System.Drawing.Image nodeIcon)
        {
            tbTreeNode node = new tbTreeNode(key, text, System.Drawing.Color.Black, false, false);
            node.NodeIcon = nodeIcon;
            return InsertNode(node, index);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public tbTreeNode Add(int index, string key, string text, System.Drawing.Image nodeIcon, string NodeCountNumber)
        {
            tbTreeNode node = new tbTreeNode(key, text, System.Drawing.Color.Black, false, false);
            node.NodeCountNumber = NodeCountNumber;
            node.NodeIcon = nodeIcon;
            return InsertNode(node, index);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public tbTreeNode Add(int index, string key, string text, System.Drawing.Image nodeIcon, string nodeCountNumber, object tag)
        {
            tbTreeNode node = new tbTreeNode(key, text, System.Drawing.Color.Black, false, false);
            node.NodeCountNumber = nodeCountNumber;
            node.NodeIcon = nodeIcon;
            node.Tag = System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(tag);
            return InsertNode(node, index);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public tbTreeNode Add(int index, string key, string text, bool showPlusMinus, System.Drawing.Image nodeIcon)
        {
            tbTreeNode node = new tbTreeNode(key, text, System.Drawing.Color.Black, false, showPlusMinus);
            node.NodeIcon = nodeIcon;
            return InsertNode(node, index);
        }
        /// <summary>
        /// An index of -1 tells InsertNode to append, both in the control order and in the list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private tbTreeNode AddNodeInternal(tbTreeNode node)
        {
            return InsertNode(node, -1);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private tbTreeNode InsertNode(tbTreeNode node, int index)
        {
            tbTreeNode lastNode;
            int childIndex;
            int ownerIndex;
            // A null node is rejected before any state changes.
            if (node == null)
            {
                throw new System.ArgumentNullException(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(139662));
            }
            // The name is checked against the tree view's entire control collection, not just
            // against siblings, so named nodes must be unique across the whole tree. A null or
            // empty name skips the check, so unnamed nodes can repeat.
            if (node.Name != null && node.Name.Length > 0 && mOwner.TreeView.Controls.ContainsKey(node.Name))
            {
                throw new System.ArgumentException(string.Format(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(139674), (object)node.Name));
            }
            // The node is linked to its owner and tree view through their fields before any sizing
            // or placement happens.
            node.mParent = mOwner;
            node.mTreeView = mOwner.TreeView;
            // Visible by default. While the tree view is shown, a node added under a collapsed or
            // hidden owner stays hidden. While the tree view is not shown, the node stays true.
            node.Visible = true;
            if (mOwner.TreeView.Visible)
            {
                node.Visible = mOwner.Visible && mOwner.IsExpanded;
            }
            // The width always fills the tree view's client width. The height is NodeSpacing
            // unless the node has its own height, in which case its current Height is kept.
            if (!node.UserDefineHeight)
            {
                node.Size = new System.Drawing.Size(node.TreeView.ClientRectangle.Width, node.TreeView.NodeSpacing);
            }
            else
            {
                node.Size = new System.Drawing.Size(node.TreeView.ClientRectangle.Width, node.Height);
            }
            // A label overrides the height set just above with 90% of NodeSpacing, rounded. For
            // example, a NodeSpacing of 20 gives 18. The checked cast throws OverflowException
            // instead of wrapping.
            if (node.IsLabel)
            {
                node.Height = checked((int)System.Math.Round(mOwner.TreeView.NodeSpacing * 0.9));
            }
            // GetChildIndex with false returns -1 instead of throwing when the owner is not among
            // the controls.
            ownerIndex = mOwner.TreeView.Controls.GetChildIndex(mOwner, false);
            lastNode = mOwner;
            // The insert branch needs the owner to be a control and index to name an existing
            // child. It walks down the last-child chain of the child at index to that child's
            // deepest last descendant, and the new control takes that position. For example, if
            // the child's subtree ends at control 7, the new node becomes control 7 and the old
            // one moves to 8.
            if (ownerIndex > -1 && index >= 0 && index <= mOwner.ChildNodes.Count - 1)
            {
                lastNode = mOwner.ChildNodes[index];
                while (lastNode.ChildNodes.Count > 0)
                {
                    lastNode = lastNode.ChildNodes[lastNode.ChildNodes.Count - 1];
                }
                childIndex = mOwner.TreeView.Controls.GetChildIndex(lastNode, false);
            }
            else
            {
                // The append branch walks the last-child chain of the owner, or stops at the owner
                // itself when it has no children, and takes the slot just past it. For example, an
                // owner at 5 with no children gives 6, and an owner whose deepest last descendant
                // is at 9 gives 10. An owner that is not a control and has no children gives -1 +
                // 1 = 0.
                while (lastNode.ChildNodes.Count > 0)
                {
                    lastNode = lastNode.ChildNodes[lastNode.ChildNodes.Count - 1];
                }
                childIndex = mOwner.TreeView.Controls.GetChildIndex(lastNode, false);
                childIndex = childIndex + 1;
            }
            // Controls.Add puts the node at the end, and SetChildIndex then moves it. The move is
            // skipped only when the insert branch could not find the descendant among the controls
            // (-1). In the append branch the value is at least 0.
            mOwner.TreeView.Controls.Add(node);
            if (childIndex > -1)
            {
                mOwner.TreeView.Controls.SetChildIndex(node, childIndex);
            }
            // The list is updated last. If an earlier step throws, the node is not recorded as a
            // child.
            if (index >= 0)
            {
                List.Insert(index, node);
            }
            else
            {
                List.Add(node);
            }
            // Returns the same node, so callers of the key and text overloads can reach the
            // instance that was created.
            return node;
        }
        /// <summary>
        /// A null array throws. Nodes are appended in array order, each through the full insert
        /// path. If one fails, the nodes before it stay added.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void AddRange(tbTreeNode[] nodes)
        {
            if (nodes == null)
            {
                throw new System.ArgumentNullException(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(139708));
            }
            foreach (tbTreeNode node in nodes)
            {
                AddNodeInternal(node);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void Clear()
        {
            tbTreeNode node;
            System.Collections.IEnumerator enumerator = null;
            try
            {
                enumerator = mOwner.ChildNodes.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    node = (tbTreeNode)enumerator.Current;
                    node.Remove();
                }
            }
            finally
            {
                // The enumerator is disposed only when it implements IDisposable.
                if (enumerator is System.IDisposable)
                {
                    (enumerator as System.IDisposable).Dispose();
                }
            }
            List.Clear();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Contains(tbTreeNode node)
        {
            return List.Contains(node);
        }
        /// <summary>
        /// Calls the node's own Remove first, then takes it out of this list only if it is still
        /// present, so it is never removed twice. A null node fails at node.Remove().
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Remove(tbTreeNode node)
        {
            node.Remove();
            if (List.Contains(node))
            {
                List.Remove(node);
            }
        }
        /// <summary>
        /// Removes the node from the list only. Controls, parent and tree view are left untouched.
        /// A node that is not present is ignored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void RemoveNode(tbTreeNode node)
        {
            if (List.Contains(node))
            {
                List.Remove(node);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool IsValidIndex(int index)
        {
            if (index < 0 || index >= Count)
            {
                return false;
            }
            return true;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int IndexOf(tbTreeNode node)
        {
            return List.IndexOf(node);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual int IndexOfKey(string key)
        {
            if (!string.IsNullOrEmpty(key))
            {
                int last = Count - 1;
                for (int index = 0; index <= last; index++)
                {
                    if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(this[index].Name, key, false) == 0)
                    {
                        return index;
                    }
                }
            }
            return -1;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Collections.IEnumerator GetEnumerator()
        {
            return new ValroTra.ArrayEnumerator((object[])ToArray(), List.Count);
        }
        public virtual tbTreeNode this[int index]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (IsValidIndex(index))
                {
                    return (tbTreeNode)List[index];
                }
                return null;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (List[index] != null)
                {
                    List[index] = value;
                }
            }
        }
        public virtual tbTreeNode this[string key]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (!string.IsNullOrEmpty(key))
                {
                    return FindNode(mOwner, key);
                }
                return null;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public tbTreeNode[] ToArray()
        {
            tbTreeNode[] nodes = new tbTreeNode[List.Count];
            List.CopyTo(nodes, 0);
            return nodes;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private tbTreeNode FindNode(tbTreeNode parent, string key)
        {
            tbTreeNode child;
            System.Collections.IEnumerator enumerator = null;
            tbTreeNode found = null;
            try
            {
                enumerator = parent.ChildNodes.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    child = (tbTreeNode)enumerator.Current;
                    if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(child.Name.ToLower(), key.ToLower(), false) == 0)
                    {
                        found = child;
                        break;
                    }
                    found = FindNode(child, key);
                    if (found != null)
                    {
                        break;
                    }
                }
            }
            finally
            {
                // Disposes the enumerator when it supports it, even if the search exits early with
                // break.
                if (enumerator is System.IDisposable)
                {
                    (enumerator as System.IDisposable).Dispose();
                }
            }
            return found;
        }
    }
}
