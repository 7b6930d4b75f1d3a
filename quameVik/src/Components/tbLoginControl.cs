/*
 * Draws a login panel that shows one of two layouts, chosen by blnIsLogin. Logged out, it shows a
 * logo, clickable "not logged in" text and login and register buttons. Logged in, it shows a
 * nickname, a "more" button that opens a context menu, a grade image, a score bar and an
 * unread-message badge. Mouse handlers hit-test the layout rectangles in a fixed order and record
 * the pressed and hovered regions in mouseDownState and mouseMoveState, then call Invalidate so
 * OnPaint draws the matching button frame. Most click events fire on mouse up only when the
 * release lands in the region where the press began. Property setters store values and mostly
 * request a repaint, and the score setter also derives the grade and the progress within it
 * through GradeHelper.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik.Components
{

	/// <summary>
	/// 登录控件，显示用户的头像、昵称、积分、等级和消息条数等信息。
	/// </summary>
	public partial class tbLoginControl : Control
	{

		#region 数字登录控件事件

		/// <summary>
		/// 点击用户头像事件
		/// </summary>
		public event EventHandler UserImageClick;
		/// <summary>
		/// 登录事件
		/// </summary>
		public event EventHandler LoginClick;
		/// <summary>
		/// 注册事件
		/// </summary>
		public event EventHandler RegisterClick;
		/// <summary>
		/// 鼠标移动到用户头像上的触发事件
		/// </summary>
		public event EventHandler UserImageEnter;
		/// <summary>
		/// 未登录状态下，点击“未登录”文字触发的事件
		/// </summary>
		public event EventHandler NoLoginClick;
		/// <summary>
		/// 积分规则点击事件
		/// </summary>
		public event EventHandler ScoreRulesClick;
		/// <summary>
		/// 个人中心点击事件
		/// </summary>
		public event EventHandler ProfileClick;
		/// <summary>
		/// 注销登录点击事件
		/// </summary>
		public event EventHandler LogoutClick;

		#endregion

		#region 数字登录控件Static Method

		/// <summary>
		/// 构建头像上的等级图
		/// </summary>
		/// <param name="persent">需要取的级数</param>
		/// <param name="imgSource">被绘制的等级图源图</param>
		/// <param name="imgCount">图片总数</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Image GetLevelImage(int persent, Image imgSource, int imgCount)
		{
			// Cuts one frame out of a vertical strip of imgCount equal frames; the returned bitmap
			// belongs to the caller, who must dispose it.
			Bitmap bmpResult = null;
			Graphics grfSource = null;
			int intIndex = 0;

			try {

				// Maps a 0–100 value to a frame index: persent 45 with imgCount 4 gives 45 / 25 =
				// 1.8, floored to 1. Only values below 100 land on an existing frame, since 100
				// yields index imgCount.
				intIndex = checked((int)Math.Round(Math.Floor((persent / (100d / imgCount)))));
				// Frame height uses integer division, so a 100 px strip with 3 frames gives 33 px
				// frames.
				bmpResult = new Bitmap(imgSource.Width, imgSource.Height / imgCount);

				grfSource = Graphics.FromImage(bmpResult);
				grfSource.InterpolationMode = InterpolationMode.HighQualityBicubic;

				// The source Y offset is computed in floating point and then rounded, so frame 2
				// of that 100 px, 3-frame strip starts at round(66.67) = 67, not 2 × 33.
				grfSource.DrawImage(imgSource, new Rectangle(0, 0, bmpResult.Width, bmpResult.Height), new Rectangle(0, checked((int)Math.Round((double)imgSource.Height / imgCount * intIndex)), imgSource.Width, bmpResult.Height), GraphicsUnit.Pixel);

				return bmpResult;
			} finally {
				if (grfSource != null)
					grfSource.Dispose();
			}
		}

		#endregion

		#region 数字登录控件——私有变量

		#region 菜单变量

		private ContextMenuStrip menuMore;//右按钮菜单
		private ToolStripMenuItem menuScoreRules;//积分规则菜单
		private ToolStripMenuItem menuProfile;//个人中心菜单
		private ToolStripMenuItem menuLogout;//注销登录菜单
		private Padding paddingContent;
		#endregion

		#region 绘制对象变量

		private Image imgUserBg;//头像背景图
		private Image imgUser;//用户头像
		private Image imgUserDefault;//用户默认头像
		private Image imgLogin;//登录按钮背景图
		private Image imgRegister;//注册按钮背景图
		private Image imgMore;//右按钮图
		/// <summary>
		/// DrawMore casts this to int and uses it as the number of side-by-side frames in imgMore.
		/// </summary>
		private ImageState moreImageState;//右按钮图的状态数
		private Image imgGradeIcon;
		private Image imgScoreRulesIcon;
		private Image imgMsgBg;//消息条数背景图
		private Image imgScoreBarBg;//积分条背景图
		private Image imgScoreBar;//积分条图
		#endregion

		#region Rectangle变量

		private Rectangle rectUserImage;//用户头像显示区域
		private Rectangle rectUserBg;//头像背景显示区域
		private Rectangle rectLogin;//登录按钮显示区域
		private Rectangle rectRegister;//注册按钮显示区域
		private Rectangle rectMore;//右按钮显示区域
		private Rectangle rectNick;//昵称显示区域
		private Rectangle rectGradeIcon;
		private Rectangle rectGradeText;//等级显示文字域
		private Rectangle rectScoreRules;
		private Rectangle rectScoreText;//积分文字显示域
		private Rectangle rectNoLogin;//未登录文字显示区域
		private Rectangle rectLogo;//未登录时的图标显示域
		private Rectangle rectGradeImage;//等级图显示域
		private Rectangle rectScoreBar;//积分条显示域
		private Rectangle rectMsgBg;//消息条数背景显示域
		private Rectangle rectMsgText;//消息条数文字显示域
		#endregion

		#region Size变量

		private Size sizeUser;//用户头像大小
		private Size sizeUserBg;//头像背景大小
		private Size sizeLogin;//登录按钮大小
		private Size sizeRegister;//注册按钮大小
		private Size sizeMore;//右按钮大小
		private Size sizeNick;//昵称显示大小
		private Size sizeGrade;
		private Size sizeScoreRules;
		private Size sizeProfile;
		private Size sizeLogout;
		private Size sizeGradeBar;
		private Size sizeScoreBar;
		private Size sizeScoreBarLight;
		private Size sizeScoreFlash;
		#endregion

		#region Color变量

		private Color colorNick;//昵称颜色
		private Color colorButton;//按钮文字颜色
		#endregion

		#region Font变量

		private Font fontMsg;//消息条数字体
		private Font fontNick;//昵称字体
		private Font fontGrade;//等级字体
		private Font fontScore;//积分字体
		private Font fontButton;//按钮文本字体
		private Font fontNoLogin;//未登录文本字体
		#endregion

		#region String变量

		private string strNick;//昵称字符串
		private string strLogin;//登录按钮字符串
		private string strRegister;//注册按钮字符串
		private string strProfile;//个人中心菜单字符串
		private string strScoreRules;//积分规则菜单字符串
		private string strLogout;//注销登录菜单字符串
		private string strNoLogin;//未登录字符串
		private string strGrade;//等级字符串
		private string strScore;//积分字符串
		private string strGradeTip;//等级提示信息
		private string strScoreTip;//积分提示信息
		#endregion

		#region 数字变量

		/// <summary>
		/// A value of zero or less hides the message badge in DrawMsgCount.
		/// </summary>
		private int intMsgCount;//消息条数
		private int intScore;//积分
		private int intGrade;//等级
		private int intScoreUseable;//可用积分
		private int intNextGradeScore;//下一级所需积分
		/// <summary>
		/// Fractional part of the computed grade, from 0 up to but not including 1. DrawScoreBar
		/// scales the bar's fill width by it.
		/// </summary>
		private float sngGradePercent;//当前等级的进度
		private int intAvailableScore;//可用积分
		#endregion

		#region Bool变量

		/// <summary>
		/// Set when the score tooltip is shown, so it is not re-shown on every mouse move inside
		/// the score bar. It is cleared once a move lands outside the bar.
		/// </summary>
		private bool blnScoreTipShown;//积分提示是否已显示
		/// <summary>
		/// Same guard as blnScoreTipShown, for the grade-image tooltip.
		/// </summary>
		private bool blnGradeTipShown;//等级提示是否已显示
		private bool blnMouseDown;//鼠标是否按下
		private bool blnIsLogin;//是否已登录
		#endregion

		#region 枚举变量

		/// <summary>
		/// Region where the mouse button went down. It is reset to MouseOut on every mouse up and
		/// on mouse leave, and it takes priority over the hover state when a button frame is
		/// chosen.
		/// </summary>
		private MouseState mouseDownState;
		/// <summary>
		/// Region the pointer is currently over. It is reset to MouseOut when the pointer is
		/// outside every tracked region or leaves the control.
		/// </summary>
		private MouseState mouseMoveState;
		#endregion

		#region 类变量

		/// <summary>
		/// Nine-grid stretch settings, passed to GuiHelper.DrawImage together with the matching
		/// background image.
		/// </summary>
		private tbSplitStructure splitMsg;
		private tbSplitStructure splitLogin;
		private tbSplitStructure splitRegister;

		private ToolTip toolTip;
		#endregion

		#endregion

		#region 数字登录控件——公开属性

		/// <summary>
		/// 消息条数
		/// </summary>
		public int tbNewMsgCount {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return intMsgCount; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				// Runs LayoutMessageCount before the repaint, so the badge layout follows the new
				// count.
				intMsgCount = value;
				LayoutMessageCount();
				Invalidate();
			}
		}

		/// <summary>
		/// 未登录状态下显示的文字
		/// </summary>
		public string tbTextNoLogin {
			// Unlike most setters here, this one and the tooltip, grade and score text setters
			// below do not call Invalidate, so a new value shows only on the next repaint.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return strNoLogin; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { strNoLogin = value; }
		}

		/// <summary>
		/// 积分获取提示
		/// </summary>
		public string tbTextScoreEx {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return strScoreTip; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { strScoreTip = value; }
		}

		/// <summary>
		/// 等级获取提示
		/// </summary>
		public string tbTextGradeEx {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return strGradeTip; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { strGradeTip = value; }
		}

		/// <summary>
		/// 等级文字
		/// </summary>
		public string tbTextGrade {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return strGrade; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { strGrade = value; }
		}

		/// <summary>
		/// 积分的文字
		/// </summary>
		public string tbTextScore {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return strScore; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { strScore = value; }
		}

		/// <summary>
		/// 等级（只读属性）
		/// </summary>
		public int tbGrade {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return intGrade; }
		}

		/// <summary>
		/// 用户头像区域（只读属性）
		/// </summary>
		public Rectangle tbUserImageRect {
			// Returns the background rectangle rectUserBg, not rectUserImage, which is the one
			// used for avatar click hit-testing.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return rectUserBg; }
		}

		/// <summary>
		/// 可用积分
		/// </summary>
		public int tbScoreUseable {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return intScoreUseable; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { intScoreUseable = value; }
		}

		/// <summary>
		/// 默认用户头像
		/// </summary>
		public Image tbImageUserDefault {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return imgUserDefault; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				imgUserDefault = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 用户头像
		/// </summary>
		public Image tbImageUser {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return imgUser; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				imgUser = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 用户头像区域大小
		/// </summary>
		public Size tbSizeUser {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return sizeUser; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				sizeUser = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 用户头像背景区域大小
		/// </summary>
		public Size tbSizeUserBg {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return sizeUserBg; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				sizeUserBg = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 登录按钮大小
		/// </summary>
		public Size tbSizeLogin {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return sizeLogin; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				sizeLogin = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 注册按钮大小
		/// </summary>
		public Size tbSizeRegister {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return sizeRegister; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				sizeRegister = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 右按钮大小
		/// </summary>
		public Size tbSizeMore {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return sizeMore; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				sizeMore = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 昵称区域大小
		/// </summary>
		public Size tbSizeNick {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return sizeNick; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				sizeNick = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 昵称字体
		/// </summary>
		public Font tbFontNick {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return fontNick; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				fontNick = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 按钮字体
		/// </summary>
		public Font tbFontButton {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return fontButton; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				fontButton = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 未登录状态下的字体
		/// </summary>
		public Font tbFontNoLogin {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return fontNoLogin; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				fontNoLogin = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 昵称颜色
		/// </summary>
		public Color tbForeColorNick {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return colorNick; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				colorNick = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 按钮颜色
		/// </summary>
		public Color tbForeColorButton {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return colorButton; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				colorButton = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 登录按钮九宫格拉伸
		/// </summary>
		public string tbSplitLogin {
			// Read-only; it exposes the string form of the login button's stretch settings.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return splitLogin.GetString; }
		}

		/// <summary>
		/// 注册按钮九宫格拉伸
		/// </summary>
		public string tbSplitRegister {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return splitRegister.GetString; }
		}

		/// <summary>
		/// 登录按钮显示文字
		/// </summary>
		public string tbTextLogin {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return strLogin; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				strLogin = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 注册按钮显示文字
		/// </summary>
		public string tbTextRegister {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return strRegister; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				strRegister = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 昵称显示文字
		/// </summary>
		public string tbTextNick {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return strNick; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				strNick = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 个人中心显示文字
		/// </summary>
		public string tbTextProfile {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return strProfile; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				strProfile = value;
				// The field and the context-menu item text are updated together, so the menu
				// always shows the current label. The same applies to the score-rules and logout
				// setters.
				menuProfile.Text = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 积分规则显示文字
		/// </summary>
		public string tbTextScoreRules {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return strScoreRules; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				strScoreRules = value;
				menuScoreRules.Text = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 注销登录显示文字
		/// </summary>
		public string tbTextLogout {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return strLogout; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				strLogout = value;
				menuLogout.Text = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 是否已登录
		/// </summary>
		public bool tbIsLogin {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return blnIsLogin; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				// Switching login state only repaints. Pressed and hovered states are not reset,
				// so they keep their old region until the next mouse move, release or leave.
				blnIsLogin = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 积分
		/// </summary>
		public int tbScore {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return intScore; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				// Every score change recomputes the grade, the progress within it and the next
				// grade's score before the repaint.
				intScore = value;
				double dblGrade = GradeHelper.CacGrade(intScore);
				// The integer part is the grade: a computed 3.4 gives intGrade 3. The checked
				// conversion throws OverflowException if the value does not fit in an int.
				intGrade = checked((int)System.Math.Round(Math.Floor(dblGrade)));
				// The fractional part is the progress: 3.4 gives 0.4, which fills 40% of the score
				// bar.
				sngGradePercent = (float)(dblGrade - Math.Floor(dblGrade));
				// Score needed for the next grade; with grade 3 this asks GradeHelper.GetScore for
				// grade 4.
				intNextGradeScore = GradeHelper.GetScore(checked(intGrade + 1));
				Invalidate();
			}
		}

		/// <summary>
		/// 可用积分
		/// </summary>
		public int tbAvailableScore {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return intAvailableScore; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				intAvailableScore = value;
				Invalidate();
			}
		}

		#endregion

		#region 数字登录控件——私有方法

		#region 菜单事件

		/// <summary>
		/// 注销登录
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnLogoutMenuClick(object sender, EventArgs e)
		{
			// The delegate is copied to a local before the null test, so a handler removed between
			// the test and the call cannot cause a null invocation. The event is raised with this
			// control as sender, not the menu item.
			EventHandler handler;

			handler = LogoutClick;
			if ((handler != null))
				handler.Invoke(this, e);
		}

		/// <summary>
		/// 个人中心
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnProfileMenuClick(object sender, EventArgs e)
		{
			EventHandler handler = default;

			handler = ProfileClick;
			if ((handler != null))
				handler.Invoke(this, e);
		}

		/// <summary>
		/// 积分规则
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnScoreRulesMenuClick(object sender, EventArgs e)
		{
			EventHandler handler;

			handler = ScoreRulesClick;
			if ((handler != null))
				handler.Invoke(this, e);
		}

		#endregion

		#region 控件事件
		/// <summary>
		/// 释放控件及其工具提示。
		/// </summary>
		/// <param name="disposing"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// The tooltip is disposed after the base control, whatever the value of disposing.
			base.Dispose(disposing);
			toolTip.Dispose();
		}

		/// <summary>
		/// 控件大小改变时发生。
		/// </summary>
		/// <param name="e"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// Every hit test and drawing routine reads the layout rectangles, so they are
			// recomputed on each size change.
			LayoutRectangles();
		}

		/// <summary>
		/// 在鼠标指针位于控件内时单击了一次鼠标按钮时发生。
		/// </summary>
		/// <param name="e"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// Hit-testing order matters: the avatar is checked first in both states, and after
			// that only the regions for the current login state are considered. A press outside
			// all of them leaves mouseDownState as it was.
			blnMouseDown = true;

			if ((rectUserImage.Contains(e.Location))) {
				mouseDownState = MouseState.UserImage;
				Invalidate();

			} else if ((blnIsLogin)) {

				if ((rectMore.Contains(e.Location))) {
					mouseDownState = MouseState.More;
					Invalidate();
				} else if ((rectGradeText.Contains(e.Location))) {
					mouseDownState = MouseState.Grade;
					Invalidate();
				} else if ((rectScoreText.Contains(e.Location))) {
					mouseDownState = MouseState.Score;
					Invalidate();
				}

			} else if ((rectLogin.Contains(e.Location))) {
				mouseDownState = MouseState.Login;
				Invalidate();
			} else if ((rectRegister.Contains(e.Location))) {
				mouseDownState = MouseState.Register;
				Invalidate();
			} else if ((rectNoLogin.Contains(e.Location))) {
				mouseDownState = MouseState.NoLogin;
				Invalidate();
			}
		}

		/// <summary>
		/// 当指针位于控件上并且鼠标按钮被释放时发生。
		/// </summary>
		/// <param name="e"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnMouseUp(MouseEventArgs e)
		{
			EventHandler handler = default;

			base.OnMouseUp(e);
			blnMouseDown = false;

			// An event fires only when the release lands in the region where the press began. For
			// example, pressing on Login and releasing on Register raises nothing.
			if ((rectUserImage.Contains(e.Location))) {

				if ((mouseDownState == MouseState.UserImage)) {
					handler = UserImageClick;
					if ((handler != null))
						handler(this, new EventArgs());
				}

			} else if ((blnIsLogin)) {

				if ((rectMore.Contains(e.Location) && mouseDownState == MouseState.More)) {
					// The menu opens in control coordinates, directly below the more button and
					// aligned with its left edge.
					menuMore.Show(this, new Point(rectMore.X, rectMore.Bottom));
				}

			} else if ((rectLogin.Contains(e.Location))) {

				if ((mouseDownState == MouseState.Login)) {
					handler = LoginClick;
					if ((handler != null))
						handler(this, new EventArgs());
				}

			} else if ((rectRegister.Contains(e.Location))) {

				if ((mouseDownState == MouseState.Register)) {
					handler = RegisterClick;
					if ((handler != null))
						handler(this, new EventArgs());
				}

			} else if ((rectNoLogin.Contains(e.Location))) {

				if ((mouseDownState == MouseState.NoLogin)) {
					handler = NoLoginClick;
					if ((handler != null))
						handler(this, new EventArgs());
				}

			}

			// The pressed state is cleared after every release, and a repaint is requested only if
			// it was set.
			if ((mouseDownState != MouseState.MouseOut)) {
				mouseDownState = MouseState.MouseOut;
				Invalidate();
			}
		}

		/// <summary>
		/// 在鼠标指针移动到控件时发生。
		/// </summary>
		/// <param name="e"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnMouseMove(MouseEventArgs e)
		{
			// These flags record whether this move is inside the grade image, inside the score
			// bar, or over the no-login text. After the branch they decide whether to reset the
			// tooltip guards and the cursor.
			bool blnInGrade = false;
			bool blnHand = false;
			bool blnInScore = false;

			base.OnMouseMove(e);

			//用户头像区域
			if ((rectUserImage.Contains(e.Location))) {
				mouseMoveState = MouseState.UserImage;
				Invalidate();

			} else if ((blnIsLogin)) {

				//右按钮区域
				if ((rectMore.Contains(e.Location))) {
					mouseMoveState = MouseState.More;
					Invalidate();

					//等级文字
				} else if ((rectGradeText.Contains(e.Location))) {
					mouseMoveState = MouseState.Grade;
					Invalidate();

					//积分文字
				} else if ((rectScoreText.Contains(e.Location))) {
					mouseMoveState = MouseState.Score;
					Invalidate();

					//等级图
				} else if ((rectGradeImage.Contains(e.Location))) {
					blnInGrade = true;
					// The grade tooltip shows the tip text followed by the grade number, 20 px
					// right of the pointer, for 1500 ms. It is shown once per entry into the
					// region.
					if ((!blnGradeTipShown)) {
						blnGradeTipShown = true;
						toolTip.Show(string.Concat(strGradeTip, Conversions.ToString(intGrade)), this, checked(e.X + 20), e.Y, 1500);
					}
					// Pumps pending window messages before returning, so other handlers of this
					// control can run re-entrantly here.
					Application.DoEvents();

					//积分条
				} else if ((rectScoreBar.Contains(e.Location))) {
					blnInScore = true;
					if ((!blnScoreTipShown)) {
						blnScoreTipShown = true;
						toolTip.Show(string.Concat(strScoreTip, Conversions.ToString(intScore)), this, checked(e.X + 20), e.Y, 1500);
					}
					Application.DoEvents();

					//头像背景
				} else if ((rectUserBg.Contains(e.Location))) {
					// Raised on every mouse move over the avatar background outside the avatar
					// itself, not just on entry, and it leaves mouseMoveState unchanged.
					EventHandler handler = UserImageEnter;
					if ((handler != null))
						handler.Invoke(this, new EventArgs());

				} else if ((mouseMoveState != MouseState.MouseOut)) {
					mouseMoveState = MouseState.MouseOut;
					Invalidate();
				}

			} else {
				// Neither tooltip region exists in the logged-out layout, so both guards are
				// cleared.
				blnGradeTipShown = false;
				blnScoreTipShown = false;

				//登录按钮区域
				if ((rectLogin.Contains(e.Location))) {
					if ((mouseMoveState != MouseState.Login)) {
						mouseMoveState = MouseState.Login;
						Invalidate();
					}

					//注册按钮区域
				} else if ((rectRegister.Contains(e.Location))) {
					if ((mouseMoveState != MouseState.Register)) {
						mouseMoveState = MouseState.Register;
						Invalidate();
					}

					//未登录文字区域
				} else if ((rectNoLogin.Contains(e.Location))) {
					// Only the no-login text shows a hand cursor; the final check restores the
					// default cursor anywhere else.
					Cursor = Cursors.Hand;
					blnHand = true;
					if ((mouseMoveState != MouseState.NoLogin)) {
						mouseMoveState = MouseState.NoLogin;
						Invalidate();
					}

				} else if ((mouseMoveState != MouseState.MouseOut)) {
					mouseMoveState = MouseState.MouseOut;
					Invalidate();
				}
			}

			if ((!blnInGrade)) {
				blnGradeTipShown = false;
			}
			if ((!blnInScore)) {
				blnScoreTipShown = false;
			}
			if ((!blnHand)) {
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// 光标离开该控件时发生。
		/// </summary>
		/// <param name="e"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);

			// Both states are cleared when the pointer leaves, so no hovered or pressed frame
			// stays drawn. The repaint is skipped if both are already MouseOut.
			if ((mouseDownState != MouseState.MouseOut || mouseMoveState != MouseState.MouseOut)) {
				mouseDownState = MouseState.MouseOut;
				mouseMoveState = MouseState.MouseOut;
				Invalidate();
			}
		}

		/// <summary>
		/// 绘制控件。
		/// </summary>
		/// <param name="e"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics grfPaint = default;

			base.OnPaint(e);

			grfPaint = e.Graphics;
			// This interpolation mode applies to every scaled image drawn below. The avatar
			// background is drawn first, so the avatar lands on top of it.
			grfPaint.InterpolationMode = InterpolationMode.HighQualityBicubic;

			//绘制头像背景
			DrawUserImageBg(grfPaint);
			//绘制头像
			DrawUserImage(grfPaint);

			if (blnIsLogin) {
				//绘制昵称
				DrawNick(grfPaint);
				//绘制右按钮
				DrawMore(grfPaint);
				//绘制等级图
				DrawGrade(grfPaint);
				//绘制积分条
				DrawScoreBar(grfPaint);
				//绘制消息条数
				DrawMsgCount(grfPaint);
			} else {
				//绘制未登录图标
				DrawLogo(grfPaint);
				//绘制未登录
				DrawNoLogin(grfPaint);
				//绘制登录按钮
				DrawLogin(grfPaint);
				//绘制注册按钮
				DrawRegister(grfPaint);
			}
		}

		#endregion

		#region 绘制图像

		/// <summary>
		/// 绘制用户头像背景
		/// </summary>
		/// <param name="g"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawUserImageBg(Graphics g)
		{
			Image imgDraw = imgUserBg;

			// The whole background image is stretched to fill rectUserBg.
			g.DrawImage(imgDraw, rectUserBg, new Rectangle(0, 0, imgDraw.Width, imgDraw.Height), GraphicsUnit.Pixel);
		}

		/// <summary>
		/// 绘制用户头像
		/// </summary>
		/// <param name="g"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawUserImage(Graphics g)
		{
			Image imgDraw = null;

			// Falls back to the default avatar when logged out or when no user image is set; if
			// that is also null, nothing is drawn.
			if ((!blnIsLogin || imgUser == null)) {
				imgDraw = imgUserDefault;
			} else {
				imgDraw = imgUser;
			}

			if ((imgDraw != null)) {
				g.DrawImage(imgDraw, rectUserImage, new Rectangle(0, 0, imgDraw.Width, imgDraw.Height), GraphicsUnit.Pixel);
			}
		}

		/// <summary>
		/// 绘制未登录时的图标
		/// </summary>
		/// <param name="g"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawLogo(Graphics g)
		{
			Image imgDraw = default;

			if ((!blnIsLogin)) {
				// The logo comes from the assembly's resources rather than from a settable
				// property.
				imgDraw = quameVik.Components.My.Resources.Resources.login_tongke;
				g.DrawImage(imgDraw, rectLogo, new Rectangle(0, 0, imgDraw.Width, imgDraw.Height), GraphicsUnit.Pixel);
			}
		}

		/// <summary>
		/// 绘制登录按钮
		/// </summary>
		/// <param name="g"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawLogin(Graphics g)
		{
			Image imgDraw = default;
			Rectangle rectText = default;

			imgDraw = imgLogin;
			// The button image holds 3 states: index 2 is chosen when pressed, 1 when hovered and
			// 0 otherwise. A press wins over a hover.
			if ((mouseDownState == MouseState.Login)) {
				imgDraw = GuiHelper.GetMouseStateImage(imgDraw, 2, 3);
			} else if ((mouseMoveState == MouseState.Login)) {
				imgDraw = GuiHelper.GetMouseStateImage(imgDraw, 1, 3);
			} else {
				imgDraw = GuiHelper.GetMouseStateImage(imgDraw, 0, 3);
			}
			// The chosen state image is nine-grid stretched to the button size using splitLogin.
			GuiHelper.DrawImage(g, rectLogin, splitLogin, imgDraw);

			//绘制文字
			rectText = checked(new Rectangle(rectLogin.Left, rectLogin.Top, rectLogin.Width - 5, rectLogin.Height + 2));
			GuiHelper.DrawString(g, strLogin, fontButton, rectText, colorButton, ContentAlignment.MiddleRight);

		}

		/// <summary>
		/// 绘制注册按钮
		/// </summary>
		/// <param name="g"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawRegister(Graphics g)
		{
			Image imgDraw = default;
			Rectangle rectText = default;

			imgDraw = imgRegister;
			if ((mouseDownState == MouseState.Register)) {
				imgDraw = GuiHelper.GetMouseStateImage(imgDraw, 2, 3);
			} else if ((mouseMoveState == MouseState.Register)) {
				imgDraw = GuiHelper.GetMouseStateImage(imgDraw, 1, 3);
			} else {
				imgDraw = GuiHelper.GetMouseStateImage(imgDraw, 0, 3);
			}
			GuiHelper.DrawImage(g, rectRegister, splitRegister, imgDraw);

			//绘制文字
			rectText = checked(new Rectangle(rectRegister.Left + 5, rectRegister.Top, rectRegister.Width - 5, rectRegister.Height + 2));
			GuiHelper.DrawString(g, strRegister, fontButton, rectText, colorButton, ContentAlignment.MiddleLeft);

		}

		/// <summary>
		/// 绘制右侧按钮
		/// </summary>
		/// <param name="g"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawMore(Graphics g)
		{
			Image imgDraw = default;
			int intWidth = default;
			Rectangle rectSrc = default;

			imgDraw = imgMore;
			// imgMore holds its states side by side. A 48 px image with a state count of 3 gives
			// 16 px frames, and the pressed, hovered and normal frames start at x = 32, 16 and 0.
			intWidth = checked((int)Math.Round((double)imgDraw.Width / (int)moreImageState));

			if ((mouseDownState == MouseState.More)) {
				rectSrc = checked(new Rectangle((intWidth * 2), 0, intWidth, imgDraw.Height));
			} else if ((mouseMoveState == MouseState.More)) {
				rectSrc = checked(new Rectangle((intWidth * 1), 0, intWidth, imgDraw.Height));
			} else {
				rectSrc = checked(new Rectangle(intWidth * 0, 0, intWidth, imgDraw.Height));
			}

			// The frame is centred in rectMore at its natural size. With rectMore at (200,5,30,20)
			// and a 16×12 frame, it is drawn at (207,9).
			Rectangle rectDraw = checked(new Rectangle((int)Math.Round(rectMore.X + ((rectMore.Width - intWidth) / 2d)), (int)Math.Round(rectMore.Y + ((rectMore.Height - imgDraw.Height) / 2d)), intWidth, imgDraw.Height));
			g.DrawImage(imgDraw, rectDraw, rectSrc, GraphicsUnit.Pixel);
		}

		/// <summary>
		/// 在等级图标区域居中绘制图标
		/// </summary>
		/// <param name="g"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawGradeIcon(Graphics g)
		{
			Image imgDraw = imgGradeIcon;
			Rectangle rectSrc = new Rectangle(0, 0, imgDraw.Width, imgDraw.Height);
			// The icon is centred at its natural size. If it is larger than rectGradeIcon, the
			// offset goes negative and it overflows equally on both sides.
			Rectangle rectDraw = checked(new Rectangle((int)Math.Round(rectGradeIcon.X + ((rectGradeIcon.Width - imgDraw.Width) / 2d)), (int)Math.Round(rectGradeIcon.Y + ((rectGradeIcon.Height - imgDraw.Height) / 2d)), imgDraw.Width, imgDraw.Height));
			g.DrawImage(imgDraw, rectDraw, rectSrc, GraphicsUnit.Pixel);
		}

		/// <summary>
		/// 在积分规则区域居中绘制图标
		/// </summary>
		/// <param name="g"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawScoreRules(Graphics g)
		{
			Image imgDraw = imgScoreRulesIcon;
			Rectangle rectSrc = new Rectangle(0, 0, imgDraw.Width, imgDraw.Height);
			// Same centring as DrawGradeIcon, applied to rectScoreRules.
			Rectangle rectDraw = checked(new Rectangle((int)Math.Round(rectScoreRules.X + ((rectScoreRules.Width - imgDraw.Width) / 2d)), (int)Math.Round(rectScoreRules.Y + ((rectScoreRules.Height - imgDraw.Height) / 2d)), imgDraw.Width, imgDraw.Height));
			g.DrawImage(imgDraw, rectDraw, rectSrc, GraphicsUnit.Pixel);
		}

		/// <summary>
		/// 绘制昵称
		/// </summary>
		/// <param name="g"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawNick(Graphics g)
		{
			// TextRenderer fills the text background with the control's BackColor.
			TextFormatFlags objTFFlags = GuiHelper.CreateTextFormatFlags(ContentAlignment.MiddleLeft);
			TextRenderer.DrawText(g, strNick, fontNick, rectNick, colorNick, BackColor, objTFFlags);

		}

		/// <summary>
		/// 绘制等级文字
		/// </summary>
		/// <param name="g"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawGradeText(Graphics g)
		{
			TextFormatFlags objTFFlags = default;
			Font objFont = default;
			Color objColor = default;

			objTFFlags = GuiHelper.CreateTextFormatFlags(ContentAlignment.MiddleLeft);
			objFont = fontGrade;
			objColor = colorNick;

			// The grade label uses the grade font but the nickname colour.
			TextRenderer.DrawText(g, strGrade, objFont, rectGradeText, objColor, BackColor, objTFFlags);
		}

		/// <summary>
		/// 绘制积分文字
		/// </summary>
		/// <param name="g"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawScoreText(Graphics g)
		{
			TextFormatFlags objTFFlags = GuiHelper.CreateTextFormatFlags(ContentAlignment.MiddleLeft);
			// The score label uses the score font and the nickname colour.
			TextRenderer.DrawText(g, strScore, fontScore, rectScoreText, colorNick, BackColor, objTFFlags);
		}

		/// <summary>
		/// 绘制未登录文字
		/// </summary>
		/// <param name="g"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawNoLogin(Graphics g)
		{
			Font objFont = null;

			// The text is underlined while it is hovered or pressed; a new underlined Font is
			// built from fontNoLogin on each such paint.
			if ((mouseDownState == MouseState.NoLogin || mouseMoveState == MouseState.NoLogin)) {
				objFont = new Font(fontNoLogin.FontFamily, fontNoLogin.Size, FontStyle.Underline);
			} else {
				objFont = fontNoLogin;
			}

			TextFormatFlags objTFFlags = GuiHelper.CreateTextFormatFlags(ContentAlignment.MiddleLeft, false);
			TextRenderer.DrawText(g, strNoLogin, objFont, rectNoLogin, colorNick, BackColor, objTFFlags);

		}

		#endregion

		#region 积分显示条
		/// <summary>
		/// 绘制等级图
		/// </summary>
		/// <param name="g"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawGrade(Graphics g)
		{
			//绘制等级图片
			GradeHelper.DrawGradeImage(g, rectGradeImage, intGrade, quameVik.Components.My.Resources.Resources.login_sun, quameVik.Components.My.Resources.Resources.login_sun, quameVik.Components.My.Resources.Resources.login_moon, quameVik.Components.My.Resources.Resources.login_star);
		}

		/// <summary>
		/// 绘制积分条
		/// </summary>
		/// <param name="g"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawScoreBar(Graphics g)
		{
			// The background keeps its image's own height, spans the full width of rectScoreBar
			// and is centred vertically in it.
			Rectangle rectBg = new Rectangle(rectScoreBar.X, checked((int)Math.Round(rectScoreBar.Y + ((rectScoreBar.Height - imgScoreBarBg.Height) / 2d))), rectScoreBar.Width, imgScoreBarBg.Height);
			// The fill width scales with progress: a 120 px bar at 0.4 gives 48 px.
			int intDrawWidth = checked((int)Math.Round((double)(rectBg.Width * sngGradePercent)));
			// A 5 px minimum means even zero progress draws a visible stub.
			if ((intDrawWidth < 5))
				intDrawWidth = 5;
			// The fill uses its own image height and aligns with the background's top-left corner.
			Rectangle rectBar = new Rectangle(rectBg.X, rectBg.Y, intDrawWidth, imgScoreBar.Height);

			// Both layers are drawn with the same stretch settings, background first, so the fill
			// sits on top.
			GuiHelper.DrawImage(g, rectBg, new tbSplitStructure(2, 2, 3, 4), imgScoreBarBg);
			GuiHelper.DrawImage(g, rectBar, new tbSplitStructure(2, 2, 3, 4), imgScoreBar);
		}

		/// <summary>
		/// 绘制消息条数
		/// </summary>
		/// <param name="g"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawMsgCount(Graphics g)
		{
			TextFormatFlags objTFFlags = default;

			// The badge and its count are drawn only when the count is positive.
			if ((intMsgCount > 0)) {
				GuiHelper.DrawImage(g, rectMsgBg, splitMsg, imgMsgBg);

				objTFFlags = GuiHelper.CreateTextFormatFlags(ContentAlignment.MiddleCenter);
				TextRenderer.DrawText(g, Conversions.ToString(intMsgCount), fontMsg, rectMsgText, colorNick, BackColor, objTFFlags);
			}

		}

		#endregion

		#endregion
	}
}
