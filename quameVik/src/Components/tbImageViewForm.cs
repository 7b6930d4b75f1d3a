using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace quameVik.Components
{
    /// <summary>
    /// 图片浏览窗体：上方为当前图片（没有图片时显示 Message），下方为缩略图列表（ListView，每项的 Tag
    /// 为 ImageEventArgs）和工具栏。选中一项时触发 SelectItemChanged，由处理程序在参数的 Image 中给出图片；
    /// 工具栏的删除按钮触发 DeleteClick 并移去该项。HideButton 中的按钮不显示。
    /// </summary>
    public class tbImageViewForm : tbBaseGuiForm
    {
        private IApplication mApplication;
        private PictureBox mPicture;
        private Label mPath;
        private Label mMessage;
        private ListView mListView;
        private tbToolBarPanel mToolBar;
        private Dictionary<ToolBarButtonType, tbToolBarButton> mButtons = new Dictionary<ToolBarButtonType, tbToolBarButton>();
        private ToolBarButtonType mHideButton;
        private ViewType mViewType;

        public event EventHandler<ImageEventArgs> SelectItemChanged;
        public event EventHandler<ImageEventArgs> DeleteClick;

        public tbImageViewForm(IApplication application)
        {
            mApplication = application;
            this.Size = new Size(800, 600);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.Sizable;

            mPicture = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, BackColor = Color.FromArgb(40, 40, 40) };
            mMessage = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, ForeColor = Color.White, BackColor = Color.Transparent };
            mPicture.Controls.Add(mMessage);
            mPath = new Label { Dock = DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleLeft };
            mListView = new ListView { Dock = DockStyle.Bottom, Height = 90, View = View.SmallIcon, MultiSelect = false, HideSelection = false };
            mListView.SelectedIndexChanged += new EventHandler(ListView_SelectedIndexChanged);
            mToolBar = new tbToolBarPanel { Dock = DockStyle.Bottom, Height = 32 };

            // Prev and Next share their values with Path and Size, so the names are given here.
            AddToolBarButton(ToolBarButtonType.Prev, nameof(ToolBarButtonType.Prev));
            AddToolBarButton(ToolBarButtonType.Next, nameof(ToolBarButtonType.Next));
            foreach (ToolBarButtonType type in new ToolBarButtonType[] { ToolBarButtonType.RotateLeft, ToolBarButtonType.RotateRight, ToolBarButtonType.SuitSize, ToolBarButtonType.RealSize, ToolBarButtonType.Delete, ToolBarButtonType.WeiBo })
            {
                AddToolBarButton(type);
            }
            this.Controls.Add(mPicture);
            this.Controls.Add(mPath);
            this.Controls.Add(mListView);
            this.Controls.Add(mToolBar);
        }

        public ListView ListView
        {
            get { return mListView; }
        }

        public ViewType ViewType
        {
            get { return mViewType; }
            set { mViewType = value; }
        }

        /// <summary>不显示的工具栏按钮（按位组合）</summary>
        public ToolBarButtonType HideButton
        {
            get { return mHideButton; }
            set
            {
                mHideButton = value;
                LayoutToolBar();
            }
        }

        public string Message
        {
            get { return mMessage.Text; }
            set { mMessage.Text = value; }
        }

        public bool ShowListView
        {
            get { return mListView.Visible; }
            set { mListView.Visible = value; }
        }

        public bool ShowPath
        {
            get { return mPath.Visible; }
            set { mPath.Visible = value; }
        }

        /// <summary>当前显示的图片</summary>
        public Image Image
        {
            get { return mPicture.Image; }
            set
            {
                mPicture.Image = value;
                mMessage.Visible = value == null;
            }
        }

        /// <summary>选中名为该值的缩略图项并显示它的图片</summary>
        public string SelectItemName
        {
            get { return mListView.SelectedItems.Count > 0 ? mListView.SelectedItems[0].Name : string.Empty; }
            set
            {
                ListViewItem item = mListView.Items[value];
                if (item != null)
                {
                    item.Selected = true;
                    item.EnsureVisible();
                }
            }
        }

        public void AddToolBarButton(ToolBarButtonType type)
        {
            AddToolBarButton(type, type.ToString());
        }

        private void AddToolBarButton(ToolBarButtonType type, string text)
        {
            if (mButtons.ContainsKey(type))
            {
                return;
            }
            tbToolBarButton button = new tbToolBarButton();
            button.tbText = text;
            button.Size = new Size(TextRenderer.MeasureText(button.tbText, button.Font).Width + 12, 24);
            button.Click += new EventHandler(ToolBarButton_Click);
            mButtons.Add(type, button);
            mToolBar.ToolButtons.Add(button);
            LayoutToolBar();
        }

        /// <summary>
        /// Visible buttons are placed left to right, 4 pixels apart, and centred vertically.
        /// </summary>
        private void LayoutToolBar()
        {
            int left = 4;
            foreach (KeyValuePair<ToolBarButtonType, tbToolBarButton> pair in mButtons)
            {
                pair.Value.Visible = pair.Key == 0 || (mHideButton & pair.Key) != pair.Key;
                if (!pair.Value.Visible)
                {
                    continue;
                }
                pair.Value.Location = new Point(left, (mToolBar.Height - pair.Value.Height) / 2);
                left += pair.Value.Width + 4;
            }
            mToolBar.Invalidate();
        }

        private ListViewItem CurrentItem
        {
            get { return mListView.SelectedItems.Count > 0 ? mListView.SelectedItems[0] : null; }
        }

        private static ImageEventArgs GetArgs(ListViewItem item)
        {
            ImageEventArgs args = item.Tag as ImageEventArgs;
            if (args == null)
            {
                args = new ImageEventArgs(item.Name, false);
                item.Tag = args;
            }
            return args;
        }

        private void ListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListViewItem item = CurrentItem;
            if (item == null)
            {
                return;
            }
            ImageEventArgs args = GetArgs(item);
            EventHandler<ImageEventArgs> handler = SelectItemChanged;
            if (handler != null)
            {
                handler(this, args);
            }
            mPath.Text = item.Name;
            this.Image = args.Image;
        }

        private void SelectOffset(int offset)
        {
            if (mListView.Items.Count == 0)
            {
                return;
            }
            int index = CurrentItem == null ? 0 : CurrentItem.Index + offset;
            if (index < 0 || index >= mListView.Items.Count)
            {
                return;
            }
            mListView.Items[index].Selected = true;
            mListView.Items[index].EnsureVisible();
        }

        private void ToolBarButton_Click(object sender, EventArgs e)
        {
            ToolBarButtonType type = 0;
            foreach (KeyValuePair<ToolBarButtonType, tbToolBarButton> pair in mButtons)
            {
                if (pair.Value == sender)
                {
                    type = pair.Key;
                }
            }
            switch (type)
            {
                case ToolBarButtonType.Prev:
                    SelectOffset(-1);
                    break;
                case ToolBarButtonType.Next:
                    SelectOffset(1);
                    break;
                case ToolBarButtonType.RotateLeft:
                case ToolBarButtonType.RotateRight:
                    if (mPicture.Image != null)
                    {
                        mPicture.Image.RotateFlip(type == ToolBarButtonType.RotateLeft ? RotateFlipType.Rotate270FlipNone : RotateFlipType.Rotate90FlipNone);
                        mPicture.Invalidate();
                    }
                    break;
                case ToolBarButtonType.SuitSize:
                    mPicture.SizeMode = PictureBoxSizeMode.Zoom;
                    break;
                case ToolBarButtonType.RealSize:
                    mPicture.SizeMode = PictureBoxSizeMode.CenterImage;
                    break;
                case ToolBarButtonType.Delete:
                    ListViewItem item = CurrentItem;
                    if (item == null)
                    {
                        return;
                    }
                    int index = item.Index;
                    EventHandler<ImageEventArgs> handler = DeleteClick;
                    if (handler != null)
                    {
                        handler(this, GetArgs(item));
                    }
                    mListView.Items.Remove(item);
                    this.Image = null;
                    if (mListView.Items.Count > 0)
                    {
                        mListView.Items[Math.Min(index, mListView.Items.Count - 1)].Selected = true;
                    }
                    break;
            }
        }
    }
}
