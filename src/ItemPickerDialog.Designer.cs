namespace FFXII_IZJS_Editor
{
    partial class ItemPickerDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox LBOX_ITEMS;
        private System.Windows.Forms.Button BTN_OK;
        private System.Windows.Forms.Button BTN_CANCEL;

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
            this.LBOX_ITEMS = new System.Windows.Forms.ListBox();
            this.BTN_OK = new System.Windows.Forms.Button();
            this.BTN_CANCEL = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LBOX_ITEMS
            // 
            this.LBOX_ITEMS.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LBOX_ITEMS.IntegralHeight = false;
            this.LBOX_ITEMS.Location = new System.Drawing.Point(8, 8);
            this.LBOX_ITEMS.Name = "LBOX_ITEMS";
            this.LBOX_ITEMS.Size = new System.Drawing.Size(300, 300);
            this.LBOX_ITEMS.TabIndex = 0;
            this.LBOX_ITEMS.DoubleClick += new System.EventHandler(this.LBOX_ITEMS_DoubleClick);
            // 
            // BTN_OK
            // 
            this.BTN_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BTN_OK.Location = new System.Drawing.Point(142, 316);
            this.BTN_OK.Name = "BTN_OK";
            this.BTN_OK.Size = new System.Drawing.Size(80, 25);
            this.BTN_OK.TabIndex = 1;
            this.BTN_OK.Text = "确定";
            this.BTN_OK.UseVisualStyleBackColor = true;
            // 
            // BTN_CANCEL
            // 
            this.BTN_CANCEL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_CANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BTN_CANCEL.Location = new System.Drawing.Point(228, 316);
            this.BTN_CANCEL.Name = "BTN_CANCEL";
            this.BTN_CANCEL.Size = new System.Drawing.Size(80, 25);
            this.BTN_CANCEL.TabIndex = 2;
            this.BTN_CANCEL.Text = "取消";
            this.BTN_CANCEL.UseVisualStyleBackColor = true;
            // 
            // ItemPickerDialog
            // 
            this.AcceptButton = this.BTN_OK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.BTN_CANCEL;
            this.ClientSize = new System.Drawing.Size(316, 349);
            this.Controls.Add(this.BTN_CANCEL);
            this.Controls.Add(this.BTN_OK);
            this.Controls.Add(this.LBOX_ITEMS);
            this.Font = new System.Drawing.Font("Verdana", 9F);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ItemPickerDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ItemPickerDialog";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
