namespace FFXII_IZJS_Editor.UserControls {
    partial class PermanentEffectsCtrl {
        /// <summary> 
        /// 必需的设计器变量。 
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。 
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改 
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            System.Windows.Forms.Label label1;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            label1 = new System.Windows.Forms.Label();
            this.CHK_ENABLE_FREEZING = new System.Windows.Forms.CheckBox();
            this.DGV_STATUS_EFFECTS = new System.Windows.Forms.DataGridView();
            this.COL_ACTIVATED = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.COL_NAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COL_COMMENT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COL_FREEZE = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_STATUS_EFFECTS)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            label1.AutoSize = true;
            label1.ForeColor = System.Drawing.Color.Crimson;
            label1.Location = new System.Drawing.Point(3, 397);
            label1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 4);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(406, 14);
            label1.TabIndex = 2;
            label1.Text = "此处修改会有问题 具体请查阅说明";
            // 
            // CHK_ENABLE_FREEZING
            // 
            this.CHK_ENABLE_FREEZING.AutoSize = true;
            this.CHK_ENABLE_FREEZING.Location = new System.Drawing.Point(6, 6);
            this.CHK_ENABLE_FREEZING.Margin = new System.Windows.Forms.Padding(6, 6, 3, 3);
            this.CHK_ENABLE_FREEZING.Name = "CHK_ENABLE_FREEZING";
            this.CHK_ENABLE_FREEZING.Size = new System.Drawing.Size(289, 18);
            this.CHK_ENABLE_FREEZING.TabIndex = 0;
            this.CHK_ENABLE_FREEZING.Text = "开启冻结(仅模拟器编辑模式)";
            this.CHK_ENABLE_FREEZING.UseVisualStyleBackColor = true;
            this.CHK_ENABLE_FREEZING.Click += new System.EventHandler(this.CHK_ENABLE_FREEZING_Click);
            // 
            // DGV_STATUS_EFFECTS
            // 
            this.DGV_STATUS_EFFECTS.AllowUserToAddRows = false;
            this.DGV_STATUS_EFFECTS.AllowUserToDeleteRows = false;
            this.DGV_STATUS_EFFECTS.AllowUserToResizeRows = false;
            this.DGV_STATUS_EFFECTS.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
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
            this.DGV_STATUS_EFFECTS.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DGV_STATUS_EFFECTS.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV_STATUS_EFFECTS.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.COL_ACTIVATED,
            this.COL_NAME,
            this.COL_COMMENT,
            this.COL_FREEZE});
            this.DGV_STATUS_EFFECTS.Location = new System.Drawing.Point(4, 30);
            this.DGV_STATUS_EFFECTS.Margin = new System.Windows.Forms.Padding(4, 3, 4, 4);
            this.DGV_STATUS_EFFECTS.Name = "DGV_STATUS_EFFECTS";
            this.DGV_STATUS_EFFECTS.RowHeadersVisible = false;
            this.DGV_STATUS_EFFECTS.Size = new System.Drawing.Size(477, 362);
            this.DGV_STATUS_EFFECTS.TabIndex = 1;
            this.DGV_STATUS_EFFECTS.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_STATUS_EFFECTS_CellContentClick);
            this.DGV_STATUS_EFFECTS.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_STATUS_EFFECTS_CellDoubleClick);
            this.DGV_STATUS_EFFECTS.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DGV_STATUS_EFFECTS_KeyUp);
            // 
            // COL_ACTIVATED
            // 
            this.COL_ACTIVATED.DataPropertyName = "Activated";
            this.COL_ACTIVATED.HeaderText = "";
            this.COL_ACTIVATED.Name = "COL_ACTIVATED";
            this.COL_ACTIVATED.Width = 24;
            // 
            // COL_NAME
            // 
            this.COL_NAME.DataPropertyName = "Name";
            this.COL_NAME.HeaderText = "Name";
            this.COL_NAME.Name = "COL_NAME";
            this.COL_NAME.ReadOnly = true;
            this.COL_NAME.Width = 160;
            // 
            // COL_COMMENT
            // 
            this.COL_COMMENT.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.COL_COMMENT.DataPropertyName = "Comment";
            this.COL_COMMENT.HeaderText = "Comment";
            this.COL_COMMENT.Name = "COL_COMMENT";
            this.COL_COMMENT.ReadOnly = true;
            // 
            // COL_FREEZE
            // 
            this.COL_FREEZE.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.COL_FREEZE.DataPropertyName = "冻结";
            this.COL_FREEZE.HeaderText = "冻结";
            this.COL_FREEZE.Name = "COL_FREEZE";
            this.COL_FREEZE.Width = 56;
            // 
            // PermanentEffectsCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(label1);
            this.Controls.Add(this.DGV_STATUS_EFFECTS);
            this.Controls.Add(this.CHK_ENABLE_FREEZING);
            this.Font = new System.Drawing.Font("Verdana", 9F);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "PermanentEffectsCtrl";
            this.Size = new System.Drawing.Size(485, 415);
            this.Load += new System.EventHandler(this.PermanentEffectsCtrl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DGV_STATUS_EFFECTS)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.CheckBox CHK_ENABLE_FREEZING;
        private System.Windows.Forms.DataGridView DGV_STATUS_EFFECTS;
        private System.Windows.Forms.DataGridViewCheckBoxColumn COL_ACTIVATED;
        private System.Windows.Forms.DataGridViewTextBoxColumn COL_NAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn COL_COMMENT;
        private System.Windows.Forms.DataGridViewCheckBoxColumn COL_FREEZE;

    }
}
