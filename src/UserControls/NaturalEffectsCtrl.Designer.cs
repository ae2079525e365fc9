namespace FFXII_IZJS_Editor.UserControls {
    partial class NaturalEffectsCtrl {
        /// <summary> 
        /// 必需的设计器变量。 
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。 
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.DGV_NATURAL_EFFECTS = new System.Windows.Forms.DataGridView();
            this.COL_ACTIVATED = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.COL_NAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COL_COMMENT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_NATURAL_EFFECTS)).BeginInit();
            this.SuspendLayout();
            // 
            // DGV_NATURAL_EFFECTS
            // 
            this.DGV_NATURAL_EFFECTS.AllowUserToAddRows = false;
            this.DGV_NATURAL_EFFECTS.AllowUserToDeleteRows = false;
            this.DGV_NATURAL_EFFECTS.AllowUserToResizeRows = false;
            this.DGV_NATURAL_EFFECTS.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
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
            this.DGV_NATURAL_EFFECTS.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DGV_NATURAL_EFFECTS.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV_NATURAL_EFFECTS.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.COL_ACTIVATED,
            this.COL_NAME,
            this.COL_COMMENT});
            this.DGV_NATURAL_EFFECTS.Location = new System.Drawing.Point(4, 3);
            this.DGV_NATURAL_EFFECTS.Margin = new System.Windows.Forms.Padding(4, 3, 4, 4);
            this.DGV_NATURAL_EFFECTS.Name = "DGV_NATURAL_EFFECTS";
            this.DGV_NATURAL_EFFECTS.RowHeadersVisible = false;
            this.DGV_NATURAL_EFFECTS.Size = new System.Drawing.Size(477, 408);
            this.DGV_NATURAL_EFFECTS.TabIndex = 0;
            this.DGV_NATURAL_EFFECTS.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_NATURAL_EFFECTS_CellContentClick);
            this.DGV_NATURAL_EFFECTS.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_NATURAL_EFFECTS_CellDoubleClick);
            this.DGV_NATURAL_EFFECTS.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.DGV_NATURAL_EFFECTS_RowPrePaint);
            this.DGV_NATURAL_EFFECTS.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DGV_NATURAL_EFFECTS_KeyUp);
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
            // NaturalEffectsCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DGV_NATURAL_EFFECTS);
            this.Font = new System.Drawing.Font("Verdana", 9F);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "NaturalEffectsCtrl";
            this.Size = new System.Drawing.Size(485, 415);
            this.Load += new System.EventHandler(this.NaturalEffectsCtrl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DGV_NATURAL_EFFECTS)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.DataGridView DGV_NATURAL_EFFECTS;
        private System.Windows.Forms.DataGridViewCheckBoxColumn COL_ACTIVATED;
        private System.Windows.Forms.DataGridViewTextBoxColumn COL_NAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn COL_COMMENT;

    }
}
