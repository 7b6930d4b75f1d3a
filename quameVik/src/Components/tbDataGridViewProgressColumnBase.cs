/*
 * Defines a grid column whose cell template is a tbDataGridViewProgressCellEx and which stores
 * three image settings for that column. Two images default to project resources and the background
 * image starts as null. Clone builds a fresh column, copies the shared column state through
 * tbClone and then assigns the same three Image references, so the copy and the original share
 * image objects rather than duplicates.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using quameVik.Components.My;
namespace quameVik.Components
{
    public class tbDataGridViewProgressColumnBase : tbDataGridViewImageColumn
    {
        public tbDataGridViewProgressColumnBase()
            : base(new tbDataGridViewProgressCellEx())
        {
        }

        private Image mProgressWaitingImage = My.Resources.Resources.ProgressWaitting001;
        private Image mProgressValueImage = My.Resources.Resources.dgv_progress;
        /// <summary>
        /// Unlike the other two images there is no resource default, so readers must handle null
        /// until a caller assigns one.
        /// </summary>
        private Image mProgressBackgroundImage = null;

        /// <summary>
        /// 进度条背景图片
        /// </summary>
        public Image tbProgressBackgroundImage
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return mProgressBackgroundImage; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { mProgressBackgroundImage = value; }
        }

        /// <summary>
        /// 进度条Value背景图片
        /// </summary>
        public Image tbProgressValueImage
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return mProgressValueImage; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { mProgressValueImage = value; }
        }

        /// <summary>
        /// 进度条未知进度时动画图片
        /// </summary>
        public Image tbProgressWaitingImage
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return mProgressWaitingImage; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { mProgressWaitingImage = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object Clone()
        {
            // The parameterless constructor gives the copy a new cell template instance before
            // tbClone copies the base state onto it.
            tbDataGridViewProgressColumnBase column = new tbDataGridViewProgressColumnBase();
            base.tbClone(column);
            // Plain reference assignments: disposing an image through one column affects the
            // other.
            column.tbProgressBackgroundImage = this.tbProgressBackgroundImage;
            column.tbProgressValueImage = this.tbProgressValueImage;
            column.tbProgressWaitingImage = this.tbProgressWaitingImage;
            return column;
        }
    }
}
