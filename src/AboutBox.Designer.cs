namespace FFXII_IZJS_Editor
{
    partial class AboutBox
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PictureBox PICBX_ICON;
        private System.Windows.Forms.Label LBL_COPYRIGHT;
        private System.Windows.Forms.Label LBL_VERSION;
        private System.Windows.Forms.Label LBL_PRODUCT;
        private System.Windows.Forms.Button BTN_OK;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.PICBX_ICON = new System.Windows.Forms.PictureBox();
            this.LBL_PRODUCT = new System.Windows.Forms.Label();
            this.LBL_VERSION = new System.Windows.Forms.Label();
            this.LBL_COPYRIGHT = new System.Windows.Forms.Label();
            this.BTN_OK = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PICBX_ICON)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.LBL_COPYRIGHT);
            this.groupBox1.Controls.Add(this.LBL_VERSION);
            this.groupBox1.Controls.Add(this.LBL_PRODUCT);
            this.groupBox1.Controls.Add(this.PICBX_ICON);
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(338, 131);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // PICBX_ICON
            // 
            this.PICBX_ICON.Location = new System.Drawing.Point(11, 21);
            this.PICBX_ICON.Margin = new System.Windows.Forms.Padding(8, 3, 3, 3);
            this.PICBX_ICON.MaximumSize = new System.Drawing.Size(128, 128);
            this.PICBX_ICON.MinimumSize = new System.Drawing.Size(64, 64);
            this.PICBX_ICON.Name = "PICBX_ICON";
            this.PICBX_ICON.Size = new System.Drawing.Size(96, 96);
            this.PICBX_ICON.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PICBX_ICON.TabIndex = 0;
            this.PICBX_ICON.TabStop = false;
            // 
            // LBL_PRODUCT
            // 
            this.LBL_PRODUCT.AutoSize = true;
            this.LBL_PRODUCT.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
            this.LBL_PRODUCT.Location = new System.Drawing.Point(123, 29);
            this.LBL_PRODUCT.Margin = new System.Windows.Forms.Padding(13, 0, 3, 0);
            this.LBL_PRODUCT.Name = "LBL_PRODUCT";
            this.LBL_PRODUCT.Size = new System.Drawing.Size(112, 14);
            this.LBL_PRODUCT.TabIndex = 0;
            this.LBL_PRODUCT.Text = "[Product Name]";
            // 
            // LBL_VERSION
            // 
            this.LBL_VERSION.AutoSize = true;
            this.LBL_VERSION.Location = new System.Drawing.Point(123, 59);
            this.LBL_VERSION.Margin = new System.Windows.Forms.Padding(3, 16, 3, 0);
            this.LBL_VERSION.Name = "LBL_VERSION";
            this.LBL_VERSION.Size = new System.Drawing.Size(64, 14);
            this.LBL_VERSION.TabIndex = 0;
            this.LBL_VERSION.Text = "[Version]";
            // 
            // LBL_COPYRIGHT
            // 
            this.LBL_COPYRIGHT.AutoSize = true;
            this.LBL_COPYRIGHT.Location = new System.Drawing.Point(123, 89);
            this.LBL_COPYRIGHT.Margin = new System.Windows.Forms.Padding(3, 16, 3, 0);
            this.LBL_COPYRIGHT.Name = "LBL_COPYRIGHT";
            this.LBL_COPYRIGHT.Size = new System.Drawing.Size(78, 14);
            this.LBL_COPYRIGHT.TabIndex = 0;
            this.LBL_COPYRIGHT.Text = "[Copyright]";
            // 
            // BTN_OK
            // 
            this.BTN_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BTN_OK.Location = new System.Drawing.Point(266, 145);
            this.BTN_OK.Name = "BTN_OK";
            this.BTN_OK.Size = new System.Drawing.Size(80, 25);
            this.BTN_OK.TabIndex = 1;
            this.BTN_OK.Text = "确定";
            this.BTN_OK.UseVisualStyleBackColor = true;
            this.BTN_OK.Click += new System.EventHandler(this.BTN_OK_Click);
            // 
            // AboutBox
            // 
            this.AcceptButton = this.BTN_OK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(354, 182);
            this.Controls.Add(this.BTN_OK);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Verdana", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AboutBox";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PICBX_ICON)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
