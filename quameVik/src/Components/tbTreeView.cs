/*
 * Implements a tree view as a top-down, non-wrapping, auto-scrolling flow panel whose tbTreeNode
 * child controls are the visible nodes, held under an invisible root node. Adding or removing a
 * node control wires or unwires its CheckedChanged and discharge-button events.
 * OnNodeCheckedChanged turns check changes into a cancelable SelectedIndexChanged, and discharge
 * clicks are passed on unchanged. ActiveNodeDrapDrop makes a node and its subtree a drop target,
 * and nodes later added under such a parent get the same wiring. The drag handlers share
 * dropMarkRect, showDropMark and a 200 ms timer to paint and hide a drop mark over the node under
 * the cursor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik.Components
{
    [DefaultEvent("SelectedIndexChanged")]
    [Docking(DockingBehavior.Ask)]
    public partial class tbTreeView : tbFlowLayoutPanel
    {
        private ImageList imageList;
        private tbTreeNode selectedNode;

        public event SelectedIndexChangedEventHandler SelectedIndexChanged;
        public event DischargeButtonClickEventHandler DischargeButtonClick;

        /// <summary>
        /// IsSelected value of the selected node at its last handled change, used to ignore
        /// repeated CheckedChanged calls that change nothing.
        /// </summary>
        private bool lastIsSelected;
        private int nodeSpacing;
        private int indent;
        /// <summary>
        /// Hidden root with empty text; its ChildNodes are the public Nodes collection, so
        /// top-level nodes are its children.
        /// </summary>
        private tbTreeNode rootNode;
        private string pathSeparator;
        private Image backgroundImage;
        private tbSplitStructure splitStructure;
        /// <summary>
        /// Area of the node currently under a drag, in this control's coordinates as taken from the
        /// node's Bounds; it is invalidated before it moves so the old mark is erased.
        /// </summary>
        private Rectangle dropMarkRect;
        /// <summary>
        /// Drop target recorded on drag leave; the timer hides the mark only while this is still
        /// set, and a DragEnter clears it to cancel the hide.
        /// </summary>
        private tbTreeNode dragLeaveNode;
        private Timer dragLeaveTimer;
        private bool showDropMark;
        private Image dropMarkImage;

        public tbTreeView()
        {
            base.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.WrapContents = false;
            this.AutoScroll = true;
            // Goes through the NodeSpacing property, so the lower bound of 3 applies even here.
            this.NodeSpacing = 22;
            this.indent = 16;
            this.pathSeparator = "\\";
            this.rootNode = new tbTreeNode("", "");
            this.rootNode.mTreeView = this;
            // The root is expanded from the start so its children, the top-level nodes, are shown.
            this.rootNode.Expand();
            this.dragLeaveTimer = new Timer();
            this.dragLeaveTimer.Tick += new EventHandler(OnDragLeaveTimerTick);
            // Node wiring happens in these handlers, so nodes get their events when placed in
            // Controls, not when created.
            this.ControlAdded += new ControlEventHandler(OnNodeControlAdded);
            this.ControlRemoved += new ControlEventHandler(OnNodeControlRemoved);
        }

        [Description("背景图片的切割位置（WidthLeft,HeightTop,WidthRight,HeightBottom）")]
        public string tbSplit { get { return splitStructure.GetString; } set { splitStructure = new tbSplitStructure(value); } }

        public Image tbBackgroundImage
        {
            get { return backgroundImage; }
            set { backgroundImage = value; this.Invalidate(); }
        }

        public ImageList ImageList
        {
            get { return imageList; }
            set { imageList = value; }
        }

        public tbTreeNode SelectedNode
        {
            get { return selectedNode; }
            set
            {
                // Only a node that is in this panel's Controls and is not already selected is
                // taken; any other non-null value is ignored without error.
                if (value != null && this.Controls.Contains(value) && selectedNode != value)
                {
                    // The field is not set here: checking the node raises its CheckedChanged, and
                    // OnNodeCheckedChanged records the selection and raises SelectedIndexChanged.
                    value.Checked = true;
                    this.ScrollControlIntoView(value);
                }
                else if (value == null)
                {
                    // Clearing the selection only drops the reference; the node stays checked and
                    // no SelectedIndexChanged is raised.
                    selectedNode = null;
                }
            }
        }

        public tbTreeNodeCollection Nodes { get { return rootNode.ChildNodes; } }

        internal int NodeSpacing
        {
            get { return nodeSpacing; }
            set
            {
                // Values below 3 are clamped, e.g. setting 1 stores 3; there is no upper limit.
                if (value < 3)
                    value = 3;
                nodeSpacing = value;
            }
        }

        public int Indent { get { return indent; } set { indent = value; } }

        [Description("用于由节点的 FullPath 属性返回的路径的字符串分隔符")]
        public string PathSeparator { get { return pathSeparator; } set { pathSeparator = value; } }

        public new bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                base.Enabled = value;
                // Only the top-level nodes are changed directly here.
                foreach (tbTreeNode t in rootNode.ChildNodes)
                    t.Enabled = value;
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override System.Windows.Forms.ImageLayout BackgroundImageLayout
        {
            get { return base.BackgroundImageLayout; }
            set { base.BackgroundImageLayout = value; }
        }

        /// <summary>
        /// Read-only and hidden because the constructor fixes the flow to TopDown, which the
        /// vertical node list relies on.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new FlowDirection FlowDirection { get { return base.FlowDirection; } }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The base background is painted first so the image and the drop mark are drawn on top
            // of it.
            base.OnPaintBackground(e);
            Graphics G = e.Graphics;
            G.InterpolationMode = InterpolationMode.HighQualityBicubic;
            G.CompositingQuality = CompositingQuality.HighQuality;
            if (backgroundImage != null)
            {
                // The image is stretched over the whole client area using the four margins from
                // tbSplit.
                GuiHelper.DrawImage(G, this.ClientRectangle, splitStructure, backgroundImage);
            }
            if (showDropMark)
                GuiHelper.DrawImage(G, dropMarkRect, new tbSplitStructure(10, 10, 10, 10), dropMarkImage);
        }

        private void OnNodeControlAdded(object sender, ControlEventArgs e)
        {
            if (!(e.Control is tbTreeNode))
            {
                return;
            }
            tbTreeNode n = (tbTreeNode)e.Control;
            n.CheckedChanged += new EventHandler(OnNodeCheckedChanged);
            n.DischargeButtonClick += new tbTreeNode.DischargeButtonClickEventHandler(OnNodeDischargeButtonClick);
            // Nodes whose parent has no DropTargetNode get only the selection and discharge
            // handlers. Drag-and-drop wiring is inherited only under a parent that already has it.
            if (((tbTreeNode)n.Parent).DropTargetNode == null)
            {
                return;
            }

            n.AllowDrop = true;
            n.DropTargetNode = ((tbTreeNode)n.Parent).DropTargetNode;
            n.DragEnter += new DragEventHandler(OnNodeDragEnter);
            n.DragLeave += new EventHandler(OnNodeDragLeave);
            n.DragDrop += new DragEventHandler(OnNodeDragDrop);

            if (n.DropTargetNode.DragEnterHandler != null)
            {
                n.DragEnter += n.DropTargetNode.DragEnterHandler;
            }

            if (n.DropTargetNode.DragDropHandler != null)
            {
                n.DragDrop += n.DropTargetNode.DragDropHandler;
            }

            if (n.DropTargetNode.DragEndHandler != null)
            {
                n.DragLeave += n.DropTargetNode.DragEndHandler;
            }
        }

        private void OnNodeControlRemoved(object sender, ControlEventArgs e)
        {
            if (!(e.Control is tbTreeNode))
            {
                return;
            }
            tbTreeNode n = (tbTreeNode)e.Control;
            // New delegates for the same instance method compare equal to the ones added, so these
            // removals detach the handlers added in OnNodeControlAdded.
            n.CheckedChanged -= new EventHandler(OnNodeCheckedChanged);
            n.DischargeButtonClick -= new tbTreeNode.DischargeButtonClickEventHandler(OnNodeDischargeButtonClick);
            if (((tbTreeNode)n.Parent).DropTargetNode == null)
            {
                return;
            }

            n.DragEnter -= new DragEventHandler(OnNodeDragEnter);
            n.DragLeave -= new EventHandler(OnNodeDragLeave);
            n.DragDrop -= new DragEventHandler(OnNodeDragDrop);

            if (n.DropTargetNode.DragEnterHandler != null)
            {
                n.DragEnter -= n.DropTargetNode.DragEnterHandler;
            }

            if (n.DropTargetNode.DragDropHandler != null)
            {
                n.DragDrop -= n.DropTargetNode.DragDropHandler;
            }

            if (n.DropTargetNode.DragEndHandler != null)
            {
                n.DragLeave -= n.DropTargetNode.DragEndHandler;
            }
        }

        private void OnNodeCheckedChanged(object sender, EventArgs e)
        {
            // Returns when the sender is already selected and its IsSelected, read by late
            // binding, still equals lastIsSelected, so a repeated notification raises no event.
            if (sender == (object)selectedNode && !Operators.ConditionalCompareObjectNotEqual(NewLateBinding.LateGet(sender, null, "IsSelected", new object[0], null, null, null), lastIsSelected, false))
            {
                return;
            }

            tbTreeView_SelectedIndexChanged_EventArgs args = new tbTreeView_SelectedIndexChanged_EventArgs((tbTreeNode)sender);
            tbTreeNode previous = selectedNode;
            // The field is set before handlers run, so a handler reading SelectedNode already sees
            // the new node.
            selectedNode = (tbTreeNode)sender;
            lastIsSelected = Conversions.ToBoolean(NewLateBinding.LateGet(sender, null, "IsSelected", new object[0], null, null, null));

            if (SelectedIndexChanged != null)
                SelectedIndexChanged(RuntimeHelpers.GetObjectValue(sender), args);

            // When a handler sets Cancel, the previous node is restored and checked again; if
            // there was none, the selection stays null.
            if (args.Cancel && selectedNode != null)
            {
                selectedNode = previous;
                if (selectedNode != null)
                    selectedNode.Checked = true;
            }
            else
            {
                // Otherwise the sender keeps the selection; the reassignment puts it back in case
                // a handler changed selectedNode through the SelectedNode setter.
                selectedNode.RefreshPlusMinusStatus();
                selectedNode = (tbTreeNode)sender;
            }
        }

        private void OnNodeDischargeButtonClick(object sender, tbTreeView_DischargeButtonClick_EventArgs e)
        {
            if (DischargeButtonClick != null)
                DischargeButtonClick(RuntimeHelpers.GetObjectValue(sender), e);
        }

        public void ActiveNodeDrapDrop(tbTreeNode node, DragEventHandler nodeDragDrop)
        {
            // Shorter overloads pass null for the handlers they omit, and null handlers are not
            // attached.
            ActiveNodeDrapDrop(node, null, nodeDragDrop, null);
        }

        public void ActiveNodeDrapDrop(tbTreeNode node, DragEventHandler nodeDragEnter, DragEventHandler nodeDragDrop)
        {
            ActiveNodeDrapDrop(node, nodeDragEnter, nodeDragDrop, null);
        }

        public void ActiveNodeDrapDrop(tbTreeNode node, DragEventHandler nodeDragEnter, DragEventHandler nodeDragDrop, EventHandler nodeDragLeave)
        {
            node.AllowDrop = true;
            // The node is its own drop target; descendants point to it, so the leave logic and
            // later-added children resolve to this node.
            node.DropTargetNode = node;
            node.DragEnterHandler = nodeDragEnter;
            node.DragDropHandler = nodeDragDrop;
            node.DragEndHandler = nodeDragLeave;

            foreach (var n in GetDescendantNodes(node))
            {
                n.AllowDrop = true;
                n.DropTargetNode = node;
                // Each handler is removed before it is added, so calling this again on the same
                // subtree does not attach duplicates.
                n.DragEnter -= new DragEventHandler(OnNodeDragEnter);
                n.DragEnter += new DragEventHandler(OnNodeDragEnter);
                n.DragLeave -= new EventHandler(OnNodeDragLeave);
                n.DragLeave += new EventHandler(OnNodeDragLeave);
                n.DragDrop -= new DragEventHandler(OnNodeDragDrop);
                n.DragDrop += new DragEventHandler(OnNodeDragDrop);

                if (nodeDragEnter != null)
                {
                    n.DragEnter -= nodeDragEnter;
                    n.DragEnter += nodeDragEnter;
                }

                if (nodeDragDrop != null)
                {
                    n.DragDrop -= nodeDragDrop;
                    n.DragDrop += nodeDragDrop;
                }

                if (nodeDragLeave != null)
                {
                    n.DragLeave -= nodeDragLeave;
                    n.DragLeave += nodeDragLeave;
                }
            }

            node.DragEnter -= new DragEventHandler(OnNodeDragEnter);
            node.DragEnter += new DragEventHandler(OnNodeDragEnter);
            node.DragLeave -= new EventHandler(OnNodeDragLeave);
            node.DragLeave += new EventHandler(OnNodeDragLeave);
            node.DragDrop -= new DragEventHandler(OnNodeDragDrop);
            node.DragDrop += new DragEventHandler(OnNodeDragDrop);

            if (nodeDragEnter != null)
            {
                node.DragEnter -= nodeDragEnter;
                node.DragEnter += nodeDragEnter;
            }

            if (nodeDragDrop != null)
            {
                node.DragDrop -= nodeDragDrop;
                node.DragDrop += nodeDragDrop;
            }

            if (nodeDragLeave != null)
            {
                node.DragLeave -= nodeDragLeave;
                node.DragLeave += nodeDragLeave;
            }
        }

        private List<tbTreeNode> GetDescendantNodes(tbTreeNode parent)
        {
            // Collects descendants depth-first in pre-order, without the parent itself: for A with
            // children B (having child C) and D, the result is B, C, D; a node with no children
            // gives an empty list.
            List<tbTreeNode> U = new List<tbTreeNode>();
            foreach (tbTreeNode n in parent.ChildNodes)
            {
                U.Add(n);
                if (n.ChildNodes.Count > 0)
                {
                    U.AddRange(GetDescendantNodes(n));
                }
            }

            return U;
        }

        /// <summary>
        /// Entering a node while dragging shows the drop mark over that node and cancels a pending
        /// hide from OnNodeDragLeave.
        /// </summary>
        private void OnNodeDragEnter(object sender, DragEventArgs e)
        {
            dragLeaveNode = null;
            // Erases the mark at its old position before dropMarkRect moves to the entered node.
            this.Invalidate(dropMarkRect);
            dropMarkRect = ((tbTreeNode)sender).Bounds;
            showDropMark = true;
            this.Invalidate(dropMarkRect);
        }

        private void OnNodeDragDrop(object sender, DragEventArgs e)
        {
            // A drop hides the mark at once, without waiting for the leave timer.
            showDropMark = false;
            this.Invalidate(dropMarkRect);
        }

        private void OnNodeDragLeave(object sender, EventArgs e)
        {
            dragLeaveNode = ((tbTreeNode)sender).DropTargetNode;
            // A timer that is already running is not restarted, so the first tick after the first
            // leave decides.
            if (dragLeaveTimer.Enabled)
                return;

            dragLeaveTimer.Interval = 200;
            dragLeaveTimer.Enabled = true;
        }

        private void OnDragLeaveTimerTick(object sender, EventArgs e)
        {
            // Hides the mark only if no DragEnter has cleared dragLeaveNode since the leave.
            // Example: leaving node A starts the timer, entering B 50 ms later clears the field,
            // and the tick at 200 ms does nothing, so the mark stays on B. The timer keeps running
            // until a tick finds a later leave.
            if (dragLeaveNode != null)
            {
                dragLeaveNode = null;
                showDropMark = false;
                this.Invalidate(dropMarkRect);
                dragLeaveTimer.Enabled = false;
            }
        }

        /// <summary>
        /// Signature of the relayed discharge-button click; the sender is the node that raised it.
        /// </summary>
        public delegate void DischargeButtonClickEventHandler(object sender, tbTreeView_DischargeButtonClick_EventArgs e);
        public delegate void SelectedIndexChangedEventHandler(object sender, tbTreeView_SelectedIndexChanged_EventArgs e);
    }
}
