using Melsator.Finance.Win;

namespace Melsator.Finance.Objects.TCPTradeObjects
{
    partial class TCPTradeStatisticControlEx
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbTitle = new System.Windows.Forms.Label();
            this.lbClose = new System.Windows.Forms.Label();
            this.pWorkplace = new System.Windows.Forms.Panel();
            this.statisticControlExBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.statisticControlExBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lbTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbTitle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbTitle.Location = new System.Drawing.Point(0, 0);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(274, 12);
            this.lbTitle.TabIndex = 1;
            this.lbTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lbTitle_MouseMove);
            this.lbTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbTitle_MouseDown);
            this.lbTitle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lbTitle_MouseUp);
            // 
            // lbClose
            // 
            this.lbClose.BackColor = System.Drawing.Color.Crimson;
            this.lbClose.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbClose.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbClose.Location = new System.Drawing.Point(1, 1);
            this.lbClose.Name = "lbClose";
            this.lbClose.Size = new System.Drawing.Size(37, 10);
            this.lbClose.TabIndex = 3;
            this.lbClose.Text = "X";
            this.lbClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbClose.MouseLeave += new System.EventHandler(this.lbClose_MouseLeave);
            this.lbClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lbClose_MouseMove);
            this.lbClose.Click += new System.EventHandler(this.lbClose_Click);
            this.lbClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbClose_MouseDown);
            this.lbClose.MouseHover += new System.EventHandler(this.lbClose_MouseHover);
            // 
            // pWorkplace
            // 
            this.pWorkplace.AutoScroll = true;
            this.pWorkplace.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pWorkplace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pWorkplace.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.pWorkplace.Location = new System.Drawing.Point(0, 12);
            this.pWorkplace.Name = "pWorkplace";
            this.pWorkplace.Size = new System.Drawing.Size(274, 234);
            this.pWorkplace.TabIndex = 2;
            this.pWorkplace.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pWorkplace_MouseMove);
            // 
            // statisticControlExBindingSource
            // 
            this.statisticControlExBindingSource.DataSource = typeof(Melsator.Finance.Win.StatisticControlEx);
            // 
            // TCPTradeStatisticControlEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbClose);
            this.Controls.Add(this.pWorkplace);
            this.Controls.Add(this.lbTitle);
            this.Name = "TCPTradeStatisticControlEx";
            this.Size = new System.Drawing.Size(274, 246);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.StatisticControlEx_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.statisticControlExBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.BindingSource statisticControlExBindingSource;
        private System.Windows.Forms.Panel pWorkplace;
        private System.Windows.Forms.Label lbClose;


    }
}
