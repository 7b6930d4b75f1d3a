using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using quameVik.Components;
using Xunit;

namespace Tests
{
    [Collection("WinForms")]
    public class SplitStructureTests
    {
        [Theory]
        [InlineData("2, 2, 2, 2", "2, 2, 2, 2")]
        [InlineData("1", "1, 1, 1, 1")]
        [InlineData("10,l3", "3, 10, 10, 10")]
        [InlineData("7,l7,r7,t64,b7,x119,x136,x153", "7, 64, 7, 7")]
        [InlineData("|", "")]
        [InlineData("", "")]
        [InlineData(null, "")]
        public void DesignerStringGivesTheFourBorders(string designer, string borders)
        {
            tbButton button = new tbButton();
            button.tbSplit = designer;
            Assert.Equal(borders, button.tbSplit);
        }
    }

    [Collection("WinForms")]
    public class GroupedGridTests
    {
        private static tbDataGridView NewGrid(Form form)
        {
            tbDataGridView grid = new tbDataGridView();
            grid.Columns.Add(tbDataGridViewHelper.CreateDataGridColumn(typeof(tbDataGridViewTextBoxColumn), "name", "Name", 100));
            grid.Columns.Add(tbDataGridViewHelper.CreateDataGridColumn(typeof(tbDataGridViewTextBoxColumn), "size", "Size", 100));
            form.Controls.Add(grid);
            return grid;
        }

        [Fact]
        public void ItemsGoUnderTheirHeaderAndTheLastItemTakesTheHeaderAlong()
        {
            using (Form form = new Form())
            {
                tbDataGridView grid = NewGrid(form);
                grid.AddGroup("Games", new object[] { "", "" });
                tbDataGridViewRow chess = grid.AddGroupItem("Games", new object[] { "Chess", "12 MB" });
                tbDataGridViewRow notes = grid.AddGroupItem("Tools", new object[] { "Notes", "3 MB" });

                Assert.Equal(ViewStyle.Group, grid.ViewStyle);
                Assert.Equal(4, grid.Rows.Count);
                tbDataGridViewRow games = grid.DictGroupKeys["Games"];
                Assert.True(games.isGroup);
                Assert.Same(games, grid.Rows[0]);
                Assert.Same(chess, grid.Rows[1]);
                Assert.Same(games, chess.Group);
                Assert.Equal("Chess", chess.Cells[0].Value);
                Assert.Same(grid.DictGroupKeys["Tools"], grid.Rows[2]);
                Assert.Same(notes, grid.Rows[3]);

                grid.RemoveGroupItem(notes);
                Assert.False(grid.DictGroupKeys.ContainsKey("Tools"));
                Assert.Equal(2, grid.Rows.Count);
            }
        }

        [Fact]
        public void SelectedRowsLeaveGroupHeadersOut()
        {
            using (Form form = new Form())
            {
                tbDataGridView grid = NewGrid(form);
                form.Show();
                grid.AddGroup("Games", new object[] { "", "" });
                grid.AddGroupItem("Games", new object[] { "Chess", "12 MB" });
                grid.AddGroupItem("Games", new object[] { "Go", "8 MB" });
                // A lone selection right after rows were added is taken as the grid's own and
                // dropped; selections after that stay.
                grid.ClearSelection();
                grid.Rows[1].Selected = true;
                Assert.Empty(grid.SelectedRows);
                foreach (DataGridViewRow row in grid.Rows)
                {
                    row.Selected = true;
                }
                List<DataGridViewRow> selected = grid.SelectedRows;
                Assert.Equal(2, selected.Count);
                Assert.DoesNotContain(grid.Rows[0], selected);
                // A row the user moves to by key right after rows were added stays selected.
                grid.ClearSelection();
                grid.CurrentCell = grid.Rows[2].Cells[0];
                grid.AddGroupItem("Games", new object[] { "Pong", "1 MB" });
                typeof(tbDataGridView).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new KeyEventArgs(Keys.Down) });
                Assert.Same(grid.Rows[3], Assert.Single(grid.SelectedRows));
            }
        }
    }

    [Collection("WinForms")]
    public class TreeViewTests
    {
        [Fact]
        public void ChildNodesFollowTheirParentAndCollapseHidesThem()
        {
            using (Form form = new Form())
            {
                tbTreeView tree = new tbTreeView();
                form.Controls.Add(tree);
                form.Show();
                tbTreeNode music = tree.Nodes.Add("music", "Music", Color.Black, false, true);
                tbTreeNode apps = tree.Nodes.Add("apps", "Apps");
                tbTreeNode songs = music.ChildNodes.Add("songs", "Songs");

                Assert.Equal(new Control[] { music, songs, apps }, new Control[] { tree.Controls[0], tree.Controls[1], tree.Controls[2] });
                Assert.Same(music, songs.Parent);
                // A node not yet in a tree has no tree view.
                Assert.Null(new tbTreeNode("new", "New").TreeView);
                Assert.Equal("Music\\Songs", songs.FullPath);
                Assert.Same(songs, tree.Nodes["SONGS"]);
                Assert.False(songs.Visible);

                music.Expand();
                Assert.True(songs.Visible);
                music.Collapse();
                Assert.False(songs.Visible);
                Assert.False(music.IsExpanded);
            }
        }

        [Fact]
        public void SelectingANodeRaisesTheEventAndACancelKeepsThePrevious()
        {
            using (Form form = new Form())
            {
                tbTreeView tree = new tbTreeView();
                form.Controls.Add(tree);
                tbTreeNode music = tree.Nodes.Add("music", "Music");
                tbTreeNode apps = tree.Nodes.Add("apps", "Apps");
                form.Show();
                tree.SelectedNode = music;
                tree.SelectedIndexChanged += (s, e) => e.Cancel = e.Node == apps;
                tree.SelectedNode = apps;
                Assert.Same(music, tree.SelectedNode);
                Assert.True(music.IsSelected);
            }
        }
    }

    [Collection("WinForms")]
    public class TabPanelTests
    {
        [Fact]
        public void SelectingAPageShowsItsControlAndClosingReturnsToThePrevious()
        {
            using (Form form = new Form())
            {
                tbTabPanel tabs = new tbTabPanel { Size = new Size(400, 300) };
                form.Controls.Add(tabs);
                form.Show();
                Panel first = new Panel();
                Panel second = new Panel();
                tbTabPanelPage pageA = new tbTabPanelPage("a", "A", first);
                tbTabPanelPage pageB = new tbTabPanelPage("b", "B", second, true);
                tabs.Pages.Add(pageA);
                tabs.Pages.Add(pageB);
                Assert.Same(pageA, tabs.SelectedPage);

                int changes = 0;
                tabs.SelectIndexChanged += (s, e) => changes++;
                tabs.SelectedIndex = 1;
                Assert.Same(pageB, tabs.SelectedPage);
                Assert.Equal(1, changes);
                Assert.Equal(0, second.Parent.Controls.GetChildIndex(second));
                Assert.Equal(second.Parent.ClientSize, second.Size);

                tabs.ClosePage(pageB);
                Assert.Equal(1, tabs.Pages.Count);
                Assert.Same(pageA, tabs.SelectedPage);
                Assert.Equal(0, first.Parent.Controls.GetChildIndex(first));
            }
        }
    }

    [Collection("WinForms")]
    public class ListViewScrollTests
    {
        private class MessageListView : tbListView
        {
            public void Send(int msg)
            {
                Message m = Message.Create(this.Handle, msg, new IntPtr(1), IntPtr.Zero);
                this.WndProc(ref m);
            }
        }

        [Fact]
        public void ScrollingTheListRaisesScrollBarForTheThumbnailLoader()
        {
            using (Form form = new Form())
            {
                MessageListView list = new MessageListView();
                list.View = View.Details;
                list.Columns.Add("Name");
                for (int i = 0; i < 100; i++)
                {
                    list.Items.Add("item " + i);
                }
                form.Controls.Add(list);
                form.Show();
                Assert.False(list.ScrollBar);
                list.Send(0x0115); // WM_VSCROLL, SB_LINEDOWN
                Assert.True(list.ScrollBar);
            }
        }
    }
}
