using System;
using System.Drawing;
using System.Windows.Forms;

namespace quameVik.Components
{
	public partial class tbLoginControl
	{
		public tbLoginControl()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			// The login art is not in the repository: blank placeholders of the usual shapes.
			imgUserBg = new Bitmap(52, 52);
			imgUserDefault = new Bitmap(48, 48);
			imgLogin = new Bitmap(180, 24);
			imgRegister = new Bitmap(180, 24);
			imgMore = new Bitmap(36, 12);
			moreImageState = ImageState.ThreeState;
			imgGradeIcon = new Bitmap(16, 16);
			imgScoreRulesIcon = new Bitmap(16, 16);
			imgMsgBg = new Bitmap(20, 16);
			imgScoreBarBg = new Bitmap(20, 8);
			imgScoreBar = new Bitmap(20, 8);
			sizeUser = new Size(48, 48);
			sizeUserBg = new Size(52, 52);
			sizeLogin = new Size(60, 24);
			sizeRegister = new Size(60, 24);
			sizeMore = new Size(12, 12);
			sizeNick = new Size(100, 18);
			sizeScoreBar = new Size(80, 8);
			colorNick = Color.Black;
			colorButton = Color.Black;
			fontMsg = Font;
			fontNick = Font;
			fontGrade = Font;
			fontScore = Font;
			fontButton = Font;
			fontNoLogin = Font;
			strNick = string.Empty;
			strLogin = string.Empty;
			strRegister = string.Empty;
			strNoLogin = string.Empty;
			strGrade = string.Empty;
			strScore = string.Empty;
			strGradeTip = string.Empty;
			strScoreTip = string.Empty;
			splitMsg = new tbSplitStructure(7, 0, 7, 0);
			splitLogin = new tbSplitStructure(3);
			splitRegister = new tbSplitStructure(3);
			toolTip = new ToolTip();
			menuProfile = new ToolStripMenuItem();
			menuScoreRules = new ToolStripMenuItem();
			menuLogout = new ToolStripMenuItem();
			menuMore = new ContextMenuStrip();
			menuMore.Items.AddRange(new ToolStripItem[] { menuProfile, menuScoreRules, menuLogout });
			menuProfile.Click += new EventHandler(OnProfileMenuClick);
			menuScoreRules.Click += new EventHandler(OnScoreRulesMenuClick);
			menuLogout.Click += new EventHandler(OnLogoutMenuClick);
			LayoutRectangles();
		}

		/// <summary>
		/// Lays the parts out from the left: the user image in its background, then, when logged in,
		/// the nick with the more button, the grade row and the score row; when not logged in, the
		/// no-login text above the login and register buttons.
		/// </summary>
		private void LayoutRectangles()
		{
			Padding pad = paddingContent;
			rectUserBg = new Rectangle(pad.Left, (Height - sizeUserBg.Height) / 2, sizeUserBg.Width, sizeUserBg.Height);
			rectUserImage = new Rectangle(rectUserBg.X + (rectUserBg.Width - sizeUser.Width) / 2, rectUserBg.Y + (rectUserBg.Height - sizeUser.Height) / 2, sizeUser.Width, sizeUser.Height);
			rectLogo = rectUserImage;
			int left = rectUserBg.Right + 6;
			int right = Width - pad.Right;

			rectNick = new Rectangle(left, pad.Top, Math.Min(sizeNick.Width, Math.Max(right - left - sizeMore.Width, 0)), sizeNick.Height);
			rectMore = new Rectangle(rectNick.Right + 2, rectNick.Y + (rectNick.Height - sizeMore.Height) / 2, sizeMore.Width, sizeMore.Height);

			rectGradeIcon = new Rectangle(left, rectNick.Bottom + 2, 16, 16);
			rectGradeText = new Rectangle(rectGradeIcon.Right + 2, rectGradeIcon.Y, 40, 16);
			rectGradeImage = new Rectangle(rectGradeText.Right + 2, rectGradeIcon.Y, Math.Max(right - rectGradeText.Right - 2, 0), 16);

			rectScoreRules = new Rectangle(left, rectGradeIcon.Bottom + 2, 16, 16);
			rectScoreText = new Rectangle(rectScoreRules.Right + 2, rectScoreRules.Y, 40, 16);
			rectScoreBar = new Rectangle(rectScoreText.Right + 2, rectScoreRules.Y, Math.Min(sizeScoreBar.Width == 0 ? right - rectScoreText.Right - 2 : sizeScoreBar.Width, Math.Max(right - rectScoreText.Right - 2, 0)), 16);

			rectNoLogin = new Rectangle(left, pad.Top, Math.Max(right - left, 0), 20);
			rectLogin = new Rectangle(left, rectNoLogin.Bottom + 4, sizeLogin.Width, sizeLogin.Height);
			rectRegister = new Rectangle(rectLogin.Right + 4, rectLogin.Y, sizeRegister.Width, sizeRegister.Height);
			LayoutMessageCount();
		}

		/// <summary>
		/// The message count badge sits on the top right corner of the user image, as wide as its
		/// number plus a margin.
		/// </summary>
		private void LayoutMessageCount()
		{
			Size textSize = TextRenderer.MeasureText(intMsgCount.ToString(), fontMsg ?? Font);
			int width = Math.Max(textSize.Width + 6, textSize.Height);
			rectMsgBg = new Rectangle(rectUserImage.Right - width / 2, rectUserImage.Top - textSize.Height / 2, width, textSize.Height);
			rectMsgText = rectMsgBg;
		}
	}
}
