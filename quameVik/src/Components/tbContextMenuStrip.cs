/*
 * Provides a context menu that paints through its own renderer and clips its window to a rounded
 * rectangle. The constructor installs a tbContextMenuStripRenderer. The four color properties read
 * and write that renderer's colors and repaint the menu. If Renderer is later replaced with
 * another type, the getters return fixed defaults and the setters do nothing. Each resize rebuilds
 * the window region from the current client size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace quameVik.Components;

/// <summary>
/// 自定义ContextMenuStrip控件，提供圆角效果和可配置的颜色属性。
/// 继承自ContextMenuStrip，增加圆角显示、背景色、边框色、选中项背景色和前景色的自定义设置。
/// </summary>
public class tbContextMenuStrip : ContextMenuStrip
{
	/// <summary>
	/// Width and height of the corner ellipse passed to CreateRoundRectRgn. Only the constructor
	/// sets it, to 4; a value of 0 or less would leave the menu rectangular.
	/// </summary>
	private int mRadius;

	public tbContextMenuStrip()
	{
		mRadius = 4;
		// The tb color properties depend on this renderer type, so assigning a different Renderer
		// disconnects them.
		Renderer = new tbContextMenuStripRenderer();
	}

	public tbContextMenuStrip(System.ComponentModel.IContainer container) : this()
	{
		// Adding the menu to the container lets the container dispose it along with its other
		// components.
		container.Add(this);
	}

	/// <summary>
	/// 获取或设置菜单的背景颜色。如果当前渲染器不是tbContextMenuStripRenderer，则返回白色。
	/// </summary>
	public Color tbBackColor
	{
		get
		{
			if (Renderer is tbContextMenuStripRenderer)
			{
				return ((tbContextMenuStripRenderer)Renderer).BackColor;
			}
			return Color.White;
		}
		set
		{
			if (Renderer is tbContextMenuStripRenderer)
			{
				((tbContextMenuStripRenderer)Renderer).BackColor = value;
				// Invalidate repaints with the new color at once. A write while another renderer
				// is active is dropped silently.
				Invalidate();
			}
		}
	}

	/// <summary>
	/// 获取或设置菜单的边框颜色。如果渲染器不是tbContextMenuStripRenderer，则返回默认边框色(182, 192, 201)。
	/// </summary>
	public Color tbBorderColor
	{
		get
		{
			if (Renderer is tbContextMenuStripRenderer)
			{
				return ((tbContextMenuStripRenderer)Renderer).BorderColor;
			}
			return Color.FromArgb(182, 192, 201);
		}
		set
		{
			if (Renderer is tbContextMenuStripRenderer)
			{
				((tbContextMenuStripRenderer)Renderer).BorderColor = value;
				Invalidate();
			}
		}
	}

	/// <summary>
	/// 获取或设置菜单项选中时的背景颜色。如果渲染器不是tbContextMenuStripRenderer，则返回蓝色(31,143,219)。
	/// </summary>
	public Color tbSelectedItemBackColor
	{
		get
		{
			if (Renderer is tbContextMenuStripRenderer)
			{
				return ((tbContextMenuStripRenderer)Renderer).SelectedItemBackColor;
			}
			return Color.FromArgb(31, 143, 219);
		}
		set
		{
			if (Renderer is tbContextMenuStripRenderer)
			{
				((tbContextMenuStripRenderer)Renderer).SelectedItemBackColor = value;
				Invalidate();
			}
		}
	}

	/// <summary>
	/// 获取或设置菜单项选中时的前景颜色。如果当前渲染器不是tbContextMenuStripRenderer，则返回白色。
	/// </summary>
	public Color tbSelectedItemForeColor
	{
		get
		{
			if (base.Renderer is tbContextMenuStripRenderer)
			{
				return ((tbContextMenuStripRenderer)base.Renderer).SelectedItemForeColor;
			}
			return Color.White;
		}
		set
		{
			if (base.Renderer is tbContextMenuStripRenderer)
			{
				((tbContextMenuStripRenderer)base.Renderer).SelectedItemForeColor = value;
				Invalidate();
			}
		}
	}

	/// <summary>
	/// 重写Resize事件处理，在调整大小时重新计算并应用圆角区域。
	/// </summary>
	protected override void OnResize(EventArgs e)
	{
		base.OnResize(e);
		// The region is fixed in pixels, so it has to be rebuilt after every size change, or a
		// larger menu would be clipped to its old shape.
		UpdateRoundRegion();
	}

	/// <summary>
	/// 计算并应用圆角区域到控件句柄，实现菜单圆角效果。
	/// </summary>
	private void UpdateRoundRegion()
	{
		if (mRadius > 0)
		{
			// CreateRoundRectRgn leaves out the right and bottom edges, so +1 keeps the last pixel
			// column and row. A 100x50 client gives a 101x51 region.
			// Mono has no window regions (CreateRoundRectRgn, SetWindowRgn): the menu then stays
			// rectangular.
			try
			{
				IntPtr intPtr = NativeMethods.CreateRoundRectRgn(0, 0, ClientRectangle.Width + 1, base.ClientRectangle.Height + 1, mRadius, mRadius);
				// Reading Handle creates the window handle if none exists yet. The true argument
				// asks the window to redraw with its new region.
				NativeMethods.SetWindowRgn(base.Handle, intPtr, true);
			}
			catch (Exception ex) when (ex is EntryPointNotFoundException || ex is DllNotFoundException)
			{
			}
		}
	}
}
