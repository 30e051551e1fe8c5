namespace BrareNex.UI
{
    partial class CtrlEscortChart
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lbStatus = new System.Windows.Forms.Label();
            this.pgLoadProgress = new BrareNex.UI.Common.ProgressBarEx();
            this.SuspendLayout();
            // 
            // lbStatus
            // 
            this.lbStatus.BackColor = System.Drawing.Color.LightGray;
            this.lbStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbStatus.Location = new System.Drawing.Point(85, -1);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(23, 20);
            this.lbStatus.TabIndex = 1;
            this.lbStatus.Text = "O";
            this.lbStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbStatus.MouseMove += new System.Windows.Forms.MouseEventHandler(this.EscortChart_MouseMove);
            this.lbStatus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.EscortChart_MouseDown);
            this.lbStatus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.EscortChart_MouseUp);
            // 
            // pgLoadProgress
            // 
            this.pgLoadProgress.ForeColor = System.Drawing.Color.LimeGreen;
            this.pgLoadProgress.Location = new System.Drawing.Point(0, 0);
            this.pgLoadProgress.Message = "";
            this.pgLoadProgress.MessageColor = System.Drawing.Color.Black;
            this.pgLoadProgress.MessageFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.pgLoadProgress.Name = "pgLoadProgress";
            this.pgLoadProgress.Size = new System.Drawing.Size(85, 18);
            this.pgLoadProgress.TabIndex = 0;
            this.pgLoadProgress.MouseMove += new System.Windows.Forms.MouseEventHandler(this.EscortChart_MouseMove);
            this.pgLoadProgress.MouseDown += new System.Windows.Forms.MouseEventHandler(this.EscortChart_MouseDown);
            this.pgLoadProgress.MouseUp += new System.Windows.Forms.MouseEventHandler(this.EscortChart_MouseUp);
            // 
            // CtrlEscortChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.lbStatus);
            this.Controls.Add(this.pgLoadProgress);
            this.Name = "CtrlEscortChart";
            this.Size = new System.Drawing.Size(107, 18);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.EscortChart_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.EscortChart_MouseDown);
            this.Enter += new System.EventHandler(this.EscortChart_Enter);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.EscortChart_MouseUp);
            this.ResumeLayout(false);

        }

        #endregion

        private BrareNex.UI.Common.ProgressBarEx pgLoadProgress;
        private System.Windows.Forms.Label lbStatus;
    }
}
