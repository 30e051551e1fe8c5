/*
 * Hosts a TCPTradeStatisticControl in a scrolling work area under a title bar, sizes itself to
 * that control's height up to a cap, and lets the user drag it while keeping it inside its parent.
 * A title mouse-down stores a drag anchor, and mouse moves over the panel, title, work area or
 * close label are shifted into this control's coordinates and fed to one move routine that acts
 * only while the anchor is set. A title mouse-up clears the anchor. RefreshData and UpdatePosition
 * read the parent's size, so the panel must already be placed in a parent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Melsator.Finance.Win;
using Melsator.Finance.DataProvider;

namespace Melsator.Finance.Objects.TCPTradeObjects
{
    public partial class TCPTradeStatisticControlEx : UserControl
    {
        /// <summary>
        /// The hosted control; its height and width drive this panel's size.
        /// </summary>
        private TCPTradeStatisticControl stControl;
        /// <summary>
        /// Invoked with null sender and null args when the close label is clicked.
        /// </summary>
        public EventHandler CloseWindow;

        /// <summary>
        /// Drag anchor in this control's coordinates; PointF.Empty means no drag is in progress.
        /// </summary>
        PointF StartDrag = PointF.Empty;
        /// <summary>
        /// Height cap; past it the panel stops growing and the AutoScroll work area scrolls
        /// instead.
        /// </summary>
        int iMaxHeight = 300;

        public TCPTradeStatisticControlEx()
        {
            InitializeComponent();
            stControl = new TCPTradeStatisticControl();
             
            stControl.Size = new Size(10, 10);

            pWorkplace.Controls.Add(stControl);
            stControl.BringToFront();
            stControl.Visible = true;
            stControl.Location = new Point(0, 0);
        }

        /// <summary>
        /// 外部刷新資料
        /// </summary>
        public void RefreshData(string s)
        {
            stControl.RefreshData(s);
            #region 計算寬高
            int iNewHeigh = 0;
            // Example with the 12-pixel title: a content height of 200 gives 212, and a height of
            // 400 gives 300 with the title height not added.
            if (stControl.Height <= iMaxHeight)
            {
                iNewHeigh = stControl.Height + lbTitle.Height;
                this.Width = stControl.Width;
            }
            else
            {
                iNewHeigh = iMaxHeight;
                // Once capped, a vertical scroll bar appears, so its width is added to keep the
                // content from being covered.
                this.Width = stControl.Width + SystemInformation.VerticalScrollBarWidth;
            }
            if (iNewHeigh > this.Parent.Height)
            {
                iNewHeigh = this.Parent.Height;
            }
            this.Height = iNewHeigh;
            stControl.Refresh();
            #endregion
        }


        #region 移動視窗
        private void lbTitle_MouseDown(object sender, MouseEventArgs e)
        {
            // The title sits inside this control, so its offset is added to turn label coordinates
            // into control coordinates.
            StartDrag = new PointF(e.X + lbTitle.Left, e.Y + lbTitle.Top);
        }

        private void StatisticControlEx_MouseMove(object sender, MouseEventArgs e)
        {
            OnMouseMove(e.X, e.Y);
        }

        private void lbTitle_MouseUp(object sender, MouseEventArgs e)
        {
            StartDrag = PointF.Empty;
        }

        private void lbTitle_MouseMove(object sender, MouseEventArgs e)
        {
            OnMouseMove(e.X + lbTitle.Left, e.Y + lbTitle.Top);
        }

        private void pWorkplace_MouseMove(object sender, MouseEventArgs e)
        {
            OnMouseMove(e.X + pWorkplace.Left, e.Y + pWorkplace.Top);
        }

        private void lbClose_MouseMove(object sender, MouseEventArgs e)
        {
            OnMouseMove(e.X + lbClose.Left, e.Y + lbClose.Top);
        }


        private void OnMouseMove(int X, int Y)
        {
            if (StartDrag != PointF.Empty)
            {
                // Moves by the pointer's offset from the anchor: at location (50,40) with anchor
                // (20,5), a pointer at (30,8) gives (60,43).
                Point p = Point.Round(new PointF(Location.X + X - StartDrag.X, Location.Y + Y - StartDrag.Y));

                #region 不能超邊界
                // Right and bottom are clamped before left and top, so a panel larger than its
                // parent ends up pinned at 0.
                if (p.X + this.Width > Parent.Width)
                {
                    p.X = Parent.Width - this.Width;
                }
                if (p.Y + this.Height > Parent.Height)
                {
                    p.Y = Parent.Height - Height;
                }
                if (p.X < 0)
                {
                    p.X = 0;
                }
                if (p.Y < 0)
                {
                    p.Y = 0;
                }
                // The height is trimmed after p was computed with the old height, so p.Y may still
                // reflect the taller size on this move.
                if (this.Height > Parent.Height)
                {
                    this.Height = Parent.Height;
                }
                #endregion

                this.Location = p;
            }
        }

        #endregion

        #region 重算位子
        /// <summary>
        /// Same height rule as RefreshData, but the width is left as it is; it then pulls the panel
        /// back inside the parent, e.g. after the parent is resized.
        /// </summary>
        public void UpdatePosition()
        {
            int iNewHeigh = 0;
            if (stControl.Height <= iMaxHeight)
            {
                iNewHeigh = stControl.Height + lbTitle.Height;
            }
            else
            {
                iNewHeigh = iMaxHeight;
            }
            if (iNewHeigh > Parent.Height)
            {
                iNewHeigh = Parent.Height;
            }
            this.Height = iNewHeigh;

            #region 不能超邊界
            if (Left + Width > Parent.Width)
            {
                Left = Parent.Width - this.Width;
            }
            if (Top + Height > Parent.Height)
            {
                Top = Parent.Height - Height;
            }
            if (Left < 0)
            {
                Left = 0;
            }
            if (Top < 0)
            {
                Top = 0;
            }
            #endregion
            this.Refresh();
        }
        #endregion

        private void lbClose_Click(object sender, EventArgs e)
        {
            if (CloseWindow != null)
            {
                CloseWindow(null, null);
            }
        }


        /// <summary>
        /// 阻力模式
        /// </summary>
        public bool ResistanceMode
        {
            get
            {
                return stControl.ResistanceMode;
            }
            set
            {
                // The title colour is copied from the hosted control only when the mode actually
                // changes.
                if (stControl.ResistanceMode != value)
                {
                    stControl.ResistanceMode = value;
                    lbTitle.BackColor = stControl.TitleColor;
                }
            }
        }

        private void lbClose_MouseHover(object sender, EventArgs e)
        {
            // Hover shows Red, leave restores the designer's Crimson, and press shows DarkRed;
            // each check avoids repainting when the colour is already set.
            if (lbClose.BackColor != Color.Red)
            {
                lbClose.BackColor = Color.Red;
                lbClose.Refresh();
            }
        }

        private void lbClose_MouseLeave(object sender, EventArgs e)
        {
            if (lbClose.BackColor != Color.Crimson)
            {
                lbClose.BackColor = Color.Crimson;
                lbClose.Refresh();
            }
        }

        private void lbClose_MouseDown(object sender, MouseEventArgs e)
        {
            if (lbClose.BackColor != Color.DarkRed)
            {
                lbClose.BackColor = Color.DarkRed;
                lbClose.Refresh();
            }
        }

    }
}
