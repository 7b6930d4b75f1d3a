/*
 * Carries the data passed to handlers of three tree view events: a selection change, a click on a
 * node's button, and a node label edit. Each object holds the tbTreeNode it concerns. The
 * selection and edit arguments also carry a cancel flag that handlers can set and the raising code
 * can read back afterwards.
 */
using System;
using System.Windows.Forms;

namespace quameVik.Components
{
	/// <summary>
	/// 表示对树视图控件中的某个树节点的选定内容进行更改时发生变化的事件的数据。
	/// </summary>
	public class tbTreeView_SelectedIndexChanged_EventArgs : EventArgs
	{
		private TreeViewAction mAction;
		private tbTreeNode mNode;
		/// <summary>
		/// Starts false, and only a handler setting Cancel changes it.
		/// </summary>
		private bool mCancel;

		public tbTreeView_SelectedIndexChanged_EventArgs(tbTreeNode node)
		{
			mNode = node;
			// Action is always Unknown, because no constructor argument or setter can change it.
			mAction = TreeViewAction.Unknown;
		}

		/// <summary>
		/// 获取导致引发事件的操作 (TreeViewAction)。
		/// </summary>
		public TreeViewAction Action
		{
			get { return mAction; }
		}

		/// <summary>
		/// 获取引发事件的树节点。
		/// </summary>
		public tbTreeNode Node
		{
			get { return mNode; }
		}

		/// <summary>
		/// 获取或设置指示是否应取消事件的值。
		/// </summary>
		public bool Cancel
		{
			get { return mCancel; }
			set { mCancel = value; }
		}
	}

	/// <summary>
	/// 表示当用户单击树视图控件中的节点的按钮时发生的类。
	/// </summary>
	public class tbTreeView_DischargeButtonClick_EventArgs : global::System.EventArgs
	{
		private tbTreeNode mNode;

		public tbTreeView_DischargeButtonClick_EventArgs(tbTreeNode node)
		{
			mNode = node;
		}

		/// <summary>
		/// 获取按钮被单击的树节点。
		/// </summary>
		public tbTreeNode Node
		{
			get { return mNode; }
		}
	}

	/// <summary>
	/// 表示用于处理取消事件的事件处理程序的数据。
	/// </summary>
	public class tbTreeNodeCancelEventArgs : global::System.ComponentModel.CancelEventArgs
	{
		private string mNewText;
		private string mOldText;
		private tbTreeNode mNode;

		/// <summary>
		/// Cancel comes from CancelEventArgs and starts false; NewText, OldText and Node stay
		/// writable, so a handler may replace them before the raiser reads them.
		/// </summary>
		public tbTreeNodeCancelEventArgs(string newText, string oldText, tbTreeNode node)
		{
			mNewText = newText;
			mOldText = oldText;
			mNode = node;
		}

		/// <summary>
		/// 获取或设置节点的新标签文本。
		/// </summary>
		public string NewText
		{
			get { return mNewText; }
			set { mNewText = value; }
		}

		/// <summary>
		/// 获取或设置节点的原始标签文本。
		/// </summary>
		public string OldText
		{
			get { return mOldText; }
			set { mOldText = value; }
		}


		/// <summary>
		/// 获取或设置 tbTreeNode。
		/// </summary>
		public tbTreeNode Node
		{
			get { return mNode; }
			set { mNode = value; }
		}


	}

}
