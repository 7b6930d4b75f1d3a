using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using quameVik.CoreFoundation;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik
{
	public partial class frmFile : frmFileBase
	{
		private bool LoadAppInfo(string appPath, ref string appName, ref string iconName, bool loadIcon = false)
		{
			return ReadBundleInfo(appPath + f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(69036), ref appName, ref iconName, loadIcon)
				|| ReadBundleInfo(appPath + f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(69062), ref appName, ref iconName, loadIcon)
				|| ReadBundleInfo(appPath + f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(69126), ref appName, ref iconName, loadIcon)
				|| ReadBundleInfo(appPath + f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(69190), ref appName, ref iconName, loadIcon)
				|| ReadBundleInfo(appPath + f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(69258), ref appName, ref iconName, loadIcon);
		}

		private void LoadAppIcon(ListViewItem item, string appPath, string iconName)
		{
			string cacheFile = mTempFolder + (string)GetFileName(appPath) + f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(69324);
			if (!mDevice.DownFromPhone(appPath + f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(69336) + iconName, cacheFile)
				&& !mDevice.DownFromPhone(appPath + string.Format(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(69342), (object)mDevice.ImagePathEx), cacheFile)
				&& !mDevice.DownFromPhone(appPath + string.Format(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(69370), (object)mDevice.ImagePathEx), cacheFile))
			{
				mDevice.DownFromPhone(item.Name + f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(69398), cacheFile);
			}

			if (!File.Exists(cacheFile))
			{
				return;
			}
			if (imlFileLarge.Images.ContainsKey(item.Name))
			{
				return;
			}

			System.Drawing.Image image = quameVik.CoreFoundation.iPhonePNG.ImageFromFile(cacheFile);
			if (image == null)
			{
				return;
			}
			imlFileLarge.Images.Add(item.Name, image);
			if (mListView.View == View.LargeIcon)
			{
				item.ImageKey = item.Name;
			}
			image.Dispose();
		}

		private void LoadAppNames(ThreadPara para, TreeNode parentNode)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new Action<ThreadPara, TreeNode>(LoadAppNames), new object[] { para, parentNode });
				return;
			}

			string appName = string.Empty;
			string iconName = string.Empty;
			Dictionary<TreeNode, string> renamed = new Dictionary<TreeNode, string>();

			if (Operators.CompareString(para.Path, mDevice.iPath.SystemApplictionFolder, false) == 0)
			{
				foreach (TreeNode node in parentNode.Nodes)
				{
					if (parentNode.Nodes.Count <= 0)
					{
						break;
					}
					if (LoadAppInfo(node.Name, ref appName, ref iconName, para.LoadDetail))
					{
						if (Operators.CompareString(node.Text, appName, false) != 0)
						{
							renamed.Add(node, appName);
						}
						if (para.LoadDetail && ItemsContainKey(mListView.Items, node.Name))
						{
							ListViewItem item = mListView.Items[node.Name];
							item.Text = appName;
							LoadAppIcon(item, (string)GetNodeName(node), iconName);
						}
					}
					if (renamed.Count % 15 == 0)
					{
						foreach (TreeNode key in renamed.Keys)
						{
							key.Text = renamed[key];
						}
						renamed.Clear();
					}
					Application.DoEvents();
				}

				foreach (TreeNode key in renamed.Keys)
				{
					key.Text = renamed[key];
				}
			}
			else if ((para.Path).Contains(mDevice.iPath.UserApplictionFolder) || (para.Path).StartsWith(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(69430)))
			{
				foreach (TreeNode node in parentNode.Nodes)
				{
					if (parentNode.Nodes.Count <= 0)
					{
						break;
					}
					string[] files = mDevice.GetFiles(node.Name, true);
					foreach (string file in files)
					{
						if (file.ToLower().EndsWith(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(69470)))
						{
							string appPath = node.Name + f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(69482) + file;
							if (LoadAppInfo(appPath, ref appName, ref iconName, para.LoadDetail))
							{
								if (Operators.CompareString(node.Text, appName, false) != 0)
								{
									renamed[node] = appName;
								}
								if (para.LoadDetail && ItemsContainKey(mListView.Items, node.Name))
								{
									ListViewItem item = mListView.Items[node.Name];
									item.Text = appName;
									LoadAppIcon(item, appPath, iconName);
								}
							}
						}
						if (renamed.Count % 15 == 0)
						{
							foreach (TreeNode key in renamed.Keys)
							{
								key.Text = renamed[key];
							}
							renamed.Clear();
						}
					}
					Application.DoEvents();
				}

				foreach (TreeNode key in renamed.Keys)
				{
					key.Text = renamed[key];
				}
			}

			renamed.Clear();
			renamed = null;
			Application.DoEvents();
		}

		private void AddFileIcon(string fileName, string flag)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new Action<string, string>(AddFileIcon), new object[] { fileName, flag });
				return;
			}
			if (imlFileSmall.Images.ContainsKey(fileName))
			{
				return;
			}

			Icon smallIcon = quameVik.CoreFoundation.SystemIcon.GetFileIcon(fileName, false, Conversions.ToBoolean(flag));
			Icon largeIcon = quameVik.CoreFoundation.SystemIcon.GetFileIcon(fileName, true, Conversions.ToBoolean(flag));
			System.Drawing.Image thumbnail = quameVik.CoreFoundation.Utility.GetThumbnail((System.Drawing.Image)largeIcon.ToBitmap(), imlFileLarge.ImageSize);
			imlFileSmall.Images.Add(fileName, smallIcon);
			imlFileLarge.Images.Add(fileName + f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(69488), thumbnail);
		}

		private void AddFileIconSecondary(string fileName, string flag)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new Action<string, string>(AddFileIconSecondary), new object[] { fileName, flag });
				return;
			}
			if (imlSearchSmall.Images.ContainsKey(fileName))
			{
				return;
			}

			Icon smallIcon = quameVik.CoreFoundation.SystemIcon.GetFileIcon(fileName, false, Conversions.ToBoolean(flag));
			Icon largeIcon = quameVik.CoreFoundation.SystemIcon.GetFileIcon(fileName, true, Conversions.ToBoolean(flag));
			System.Drawing.Image thumbnail = quameVik.CoreFoundation.Utility.GetThumbnail((System.Drawing.Image)largeIcon.ToBitmap(), imlSearchLarge.ImageSize);
			imlSearchSmall.Images.Add(fileName, smallIcon);
			imlSearchLarge.Images.Add(fileName + f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(69510), thumbnail);
		}
	}
}
