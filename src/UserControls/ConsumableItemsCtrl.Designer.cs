namespace FFXII_IZJS_Editor.UserControls
{
    partial class ConsumableItemsCtrl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView DGV_ITEMS;
        private System.Windows.Forms.Button BTN_DEL_ALL;
        private System.Windows.Forms.Button BTN_DEL;
        private System.Windows.Forms.Button BTN_ADD;
        private System.Windows.Forms.Button BTN_ADD_ALL;
        private System.Windows.Forms.ListBox LBOX_ITEMS;
        private System.Windows.Forms.DataGridViewTextBoxColumn COL_NAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn COL_QUANTITY;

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
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle quantityCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.DGV_ITEMS = new System.Windows.Forms.DataGridView();
            this.COL_NAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COL_QUANTITY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BTN_DEL_ALL = new System.Windows.Forms.Button();
            this.BTN_DEL = new System.Windows.Forms.Button();
            this.BTN_ADD = new System.Windows.Forms.Button();
            this.BTN_ADD_ALL = new System.Windows.Forms.Button();
            this.LBOX_ITEMS = new System.Windows.Forms.ListBox();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_ITEMS)).BeginInit();
            this.SuspendLayout();
            // 
            // DGV_ITEMS
            // 
            this.DGV_ITEMS.AllowUserToAddRows = false;
            this.DGV_ITEMS.AllowUserToDeleteRows = false;
            this.DGV_ITEMS.AllowUserToResizeRows = false;
            this.DGV_ITEMS.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = System.Drawing.SystemColors.Control;
            headerCellStyle.Font = new System.Drawing.Font("Verdana", 9F);
            headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerCellStyle.Padding = new System.Windows.Forms.Padding(0, 3, 0, 4);
            headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGV_ITEMS.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.DGV_ITEMS.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV_ITEMS.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.COL_NAME,
            this.COL_QUANTITY});
            this.DGV_ITEMS.Location = new System.Drawing.Point(232, 4);
            this.DGV_ITEMS.Margin = new System.Windows.Forms.Padding(3, 4, 4, 4);
            this.DGV_ITEMS.Name = "DGV_ITEMS";
            this.DGV_ITEMS.RowHeadersVisible = false;
            this.DGV_ITEMS.Size = new System.Drawing.Size(249, 407);
            this.DGV_ITEMS.TabIndex = 3;
            this.DGV_ITEMS.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_ITEMS_CellClick);
            this.DGV_ITEMS.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_ITEMS_CellEndEdit);
            this.DGV_ITEMS.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DGV_ITEMS_DataError);
            // 
            // COL_NAME
            // 
            this.COL_NAME.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.COL_NAME.DataPropertyName = "Name";
            this.COL_NAME.HeaderText = "Name";
            this.COL_NAME.Name = "COL_NAME";
            this.COL_NAME.ReadOnly = true;
            this.COL_NAME.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // COL_QUANTITY
            // 
            this.COL_QUANTITY.DataPropertyName = "Quantity";
            quantityCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.COL_QUANTITY.DefaultCellStyle = quantityCellStyle;
            this.COL_QUANTITY.HeaderText = "Quantity";
            this.COL_QUANTITY.MaxInputLength = 2;
            this.COL_QUANTITY.Name = "COL_QUANTITY";
            this.COL_QUANTITY.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.COL_QUANTITY.Width = 80;
            // 
            // BTN_DEL_ALL
            // 
            this.BTN_DEL_ALL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.BTN_DEL_ALL.Location = new System.Drawing.Point(194, 252);
            this.BTN_DEL_ALL.Name = "BTN_DEL_ALL";
            this.BTN_DEL_ALL.Size = new System.Drawing.Size(32, 28);
            this.BTN_DEL_ALL.TabIndex = 5;
            this.BTN_DEL_ALL.Text = "<<";
            this.BTN_DEL_ALL.UseVisualStyleBackColor = true;
            this.BTN_DEL_ALL.Click += new System.EventHandler(this.BTN_DEL_ALL_Click);
            // 
            // BTN_DEL
            // 
            this.BTN_DEL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.BTN_DEL.Location = new System.Drawing.Point(194, 218);
            this.BTN_DEL.Name = "BTN_DEL";
            this.BTN_DEL.Size = new System.Drawing.Size(32, 28);
            this.BTN_DEL.TabIndex = 4;
            this.BTN_DEL.Text = "<";
            this.BTN_DEL.UseVisualStyleBackColor = true;
            this.BTN_DEL.Click += new System.EventHandler(this.BTN_DEL_Click);
            // 
            // BTN_ADD
            // 
            this.BTN_ADD.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.BTN_ADD.Location = new System.Drawing.Point(194, 168);
            this.BTN_ADD.Name = "BTN_ADD";
            this.BTN_ADD.Size = new System.Drawing.Size(32, 28);
            this.BTN_ADD.TabIndex = 1;
            this.BTN_ADD.Text = ">";
            this.BTN_ADD.UseVisualStyleBackColor = true;
            this.BTN_ADD.Click += new System.EventHandler(this.BTN_ADD_Click);
            // 
            // BTN_ADD_ALL
            // 
            this.BTN_ADD_ALL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.BTN_ADD_ALL.Location = new System.Drawing.Point(194, 134);
            this.BTN_ADD_ALL.Name = "BTN_ADD_ALL";
            this.BTN_ADD_ALL.Size = new System.Drawing.Size(32, 28);
            this.BTN_ADD_ALL.TabIndex = 2;
            this.BTN_ADD_ALL.Text = ">>";
            this.BTN_ADD_ALL.UseVisualStyleBackColor = true;
            this.BTN_ADD_ALL.Click += new System.EventHandler(this.BTN_ADD_ALL_Click);
            // 
            // LBOX_ITEMS
            // 
            this.LBOX_ITEMS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.LBOX_ITEMS.FormattingEnabled = true;
            this.LBOX_ITEMS.IntegralHeight = false;
            this.LBOX_ITEMS.ItemHeight = 14;
            this.LBOX_ITEMS.Location = new System.Drawing.Point(4, 4);
            this.LBOX_ITEMS.Margin = new System.Windows.Forms.Padding(4, 3, 3, 4);
            this.LBOX_ITEMS.Name = "LBOX_ITEMS";
            this.LBOX_ITEMS.Size = new System.Drawing.Size(184, 407);
            this.LBOX_ITEMS.TabIndex = 0;
            this.LBOX_ITEMS.DoubleClick += new System.EventHandler(this.LBOX_ITEMS_DoubleClick);
            // 
            // ConsumableItemsCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DGV_ITEMS);
            this.Controls.Add(this.BTN_DEL_ALL);
            this.Controls.Add(this.BTN_DEL);
            this.Controls.Add(this.BTN_ADD);
            this.Controls.Add(this.BTN_ADD_ALL);
            this.Controls.Add(this.LBOX_ITEMS);
            this.Font = new System.Drawing.Font("Verdana", 9F);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "ConsumableItemsCtrl";
            this.Size = new System.Drawing.Size(485, 415);
            ((System.ComponentModel.ISupportInitialize)(this.DGV_ITEMS)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
