namespace FFXII_IZJS_Editor.UserControls
{
    partial class EquipmentCtrl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.Label label1;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.LBOX_EQUIPMENT = new System.Windows.Forms.ListBox();
            this.CMB_FILTER = new System.Windows.Forms.ComboBox();
            this.BTN_ADD_ALL = new System.Windows.Forms.Button();
            this.BTN_ADD = new System.Windows.Forms.Button();
            this.BTN_DEL = new System.Windows.Forms.Button();
            this.BTN_DEL_ALL = new System.Windows.Forms.Button();
            this.DGV_EQUIPMENT = new System.Windows.Forms.DataGridView();
            this.COL_NAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COL_QUANTITY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_EQUIPMENT)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(3, 7);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(43, 14);
            label1.TabIndex = 0;
            label1.Text = "筛选:";
            // 
            // LBOX_EQUIPMENT
            // 
            this.LBOX_EQUIPMENT.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.LBOX_EQUIPMENT.FormattingEnabled = true;
            this.LBOX_EQUIPMENT.IntegralHeight = false;
            this.LBOX_EQUIPMENT.ItemHeight = 14;
            this.LBOX_EQUIPMENT.Location = new System.Drawing.Point(4, 32);
            this.LBOX_EQUIPMENT.Margin = new System.Windows.Forms.Padding(4, 3, 3, 4);
            this.LBOX_EQUIPMENT.Name = "LBOX_EQUIPMENT";
            this.LBOX_EQUIPMENT.Size = new System.Drawing.Size(184, 379);
            this.LBOX_EQUIPMENT.TabIndex = 2;
            this.LBOX_EQUIPMENT.DoubleClick += new System.EventHandler(this.LBOX_EQUIPMENT_DoubleClick);
            // 
            // CMB_FILTER
            // 
            this.CMB_FILTER.DisplayMember = "Group";
            this.CMB_FILTER.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CMB_FILTER.FormattingEnabled = true;
            this.CMB_FILTER.Location = new System.Drawing.Point(52, 4);
            this.CMB_FILTER.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.CMB_FILTER.Name = "CMB_FILTER";
            this.CMB_FILTER.Size = new System.Drawing.Size(136, 22);
            this.CMB_FILTER.TabIndex = 1;
            this.CMB_FILTER.ValueMember = "Group";
            this.CMB_FILTER.SelectedIndexChanged += new System.EventHandler(this.CMB_FILTER_SelectedIndexChanged);
            // 
            // BTN_ADD_ALL
            // 
            this.BTN_ADD_ALL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.BTN_ADD_ALL.Location = new System.Drawing.Point(194, 134);
            this.BTN_ADD_ALL.Name = "BTN_ADD_ALL";
            this.BTN_ADD_ALL.Size = new System.Drawing.Size(32, 28);
            this.BTN_ADD_ALL.TabIndex = 4;
            this.BTN_ADD_ALL.Text = ">>";
            this.BTN_ADD_ALL.UseVisualStyleBackColor = true;
            this.BTN_ADD_ALL.Click += new System.EventHandler(this.BTN_ADD_ALL_Click);
            // 
            // BTN_ADD
            // 

            this.BTN_ADD.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.BTN_ADD.Location = new System.Drawing.Point(194, 168);
            this.BTN_ADD.Name = "BTN_ADD";
            this.BTN_ADD.Size = new System.Drawing.Size(32, 28);
            this.BTN_ADD.TabIndex = 3;
            this.BTN_ADD.Text = ">";
            this.BTN_ADD.UseVisualStyleBackColor = true;
            this.BTN_ADD.Click += new System.EventHandler(this.BTN_ADD_Click);
            // 
            // BTN_DEL
            // 
            this.BTN_DEL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.BTN_DEL.Location = new System.Drawing.Point(194, 218);
            this.BTN_DEL.Name = "BTN_DEL";
            this.BTN_DEL.Size = new System.Drawing.Size(32, 28);
            this.BTN_DEL.TabIndex = 6;
            this.BTN_DEL.Text = "<";
            this.BTN_DEL.UseVisualStyleBackColor = true;
            this.BTN_DEL.Click += new System.EventHandler(this.BTN_DEL_Click);
            // 
            // BTN_DEL_ALL
            // 
            this.BTN_DEL_ALL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.BTN_DEL_ALL.Location = new System.Drawing.Point(194, 252);
            this.BTN_DEL_ALL.Name = "BTN_DEL_ALL";
            this.BTN_DEL_ALL.Size = new System.Drawing.Size(32, 28);
            this.BTN_DEL_ALL.TabIndex = 7;
            this.BTN_DEL_ALL.Text = "<<";
            this.BTN_DEL_ALL.UseVisualStyleBackColor = true;
            this.BTN_DEL_ALL.Click += new System.EventHandler(this.BTN_DEL_ALL_Click);
            // 
            // DGV_EQUIPMENT
            // 
            this.DGV_EQUIPMENT.AllowUserToAddRows = false;
            this.DGV_EQUIPMENT.AllowUserToDeleteRows = false;
            this.DGV_EQUIPMENT.AllowUserToResizeRows = false;
            this.DGV_EQUIPMENT.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Verdana", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(0, 3, 0, 4);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGV_EQUIPMENT.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DGV_EQUIPMENT.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV_EQUIPMENT.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.COL_NAME,
            this.COL_QUANTITY});
            this.DGV_EQUIPMENT.Location = new System.Drawing.Point(232, 4);
            this.DGV_EQUIPMENT.Margin = new System.Windows.Forms.Padding(3, 4, 4, 4);
            this.DGV_EQUIPMENT.Name = "DGV_EQUIPMENT";
            this.DGV_EQUIPMENT.RowHeadersVisible = false;
            this.DGV_EQUIPMENT.Size = new System.Drawing.Size(249, 407);
            this.DGV_EQUIPMENT.TabIndex = 5;
            this.DGV_EQUIPMENT.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_EQUIPMENT_CellClick);
            this.DGV_EQUIPMENT.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_EQUIPMENT_CellEndEdit);
            this.DGV_EQUIPMENT.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DGV_EQUIPMENT_DataError);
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
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.COL_QUANTITY.DefaultCellStyle = dataGridViewCellStyle2;
            this.COL_QUANTITY.HeaderText = "Quantity";
            this.COL_QUANTITY.MaxInputLength = 2;
            this.COL_QUANTITY.Name = "COL_QUANTITY";
            this.COL_QUANTITY.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.COL_QUANTITY.Width = 80;
            // 
            // EquipmentCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DGV_EQUIPMENT);
            this.Controls.Add(this.BTN_DEL_ALL);
            this.Controls.Add(this.BTN_DEL);
            this.Controls.Add(this.BTN_ADD);
            this.Controls.Add(this.BTN_ADD_ALL);
            this.Controls.Add(this.CMB_FILTER);
            this.Controls.Add(label1);
            this.Controls.Add(this.LBOX_EQUIPMENT);
            this.Font = new System.Drawing.Font("Verdana", 9F);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "EquipmentCtrl";
            this.Size = new System.Drawing.Size(485, 415);
            ((System.ComponentModel.ISupportInitialize)(this.DGV_EQUIPMENT)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox LBOX_EQUIPMENT;
        private System.Windows.Forms.ComboBox CMB_FILTER;
        private System.Windows.Forms.Button BTN_ADD_ALL;
        private System.Windows.Forms.Button BTN_ADD;
        private System.Windows.Forms.Button BTN_DEL;
        private System.Windows.Forms.Button BTN_DEL_ALL;
        private System.Windows.Forms.DataGridView DGV_EQUIPMENT;
        private System.Windows.Forms.DataGridViewTextBoxColumn COL_NAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn COL_QUANTITY;
    }
}
