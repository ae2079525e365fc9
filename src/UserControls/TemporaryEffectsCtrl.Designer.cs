namespace FFXII_IZJS_Editor.UserControls
{
	partial class TemporaryEffectsCtrl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.DGV_STATUS_EFFECTS = new System.Windows.Forms.DataGridView();
			this.COL_ACTIVATED = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.COL_NAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.COL_DURATION = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.DGV_STATUS_EFFECTS)).BeginInit();
			this.SuspendLayout();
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
			this.COL_DURATION});
			this.DGV_STATUS_EFFECTS.Location = new System.Drawing.Point(4, 4);
			this.DGV_STATUS_EFFECTS.Margin = new System.Windows.Forms.Padding(4);
			this.DGV_STATUS_EFFECTS.Name = "DGV_STATUS_EFFECTS";
			this.DGV_STATUS_EFFECTS.RowHeadersVisible = false;
			this.DGV_STATUS_EFFECTS.Size = new System.Drawing.Size(477, 407);
			this.DGV_STATUS_EFFECTS.TabIndex = 0;
			this.DGV_STATUS_EFFECTS.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.DGV_STATUS_EFFECTS_CellBeginEdit);
			this.DGV_STATUS_EFFECTS.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_STATUS_EFFECTS_CellClick);
			this.DGV_STATUS_EFFECTS.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_STATUS_EFFECTS_CellContentClick);
			this.DGV_STATUS_EFFECTS.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_STATUS_EFFECTS_CellDoubleClick);
			this.DGV_STATUS_EFFECTS.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_STATUS_EFFECTS_CellEndEdit);
			this.DGV_STATUS_EFFECTS.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DGV_STATUS_EFFECTS_DataError);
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
			this.COL_NAME.Width = 240;
			// 
			// COL_DURATION
			// 
			this.COL_DURATION.DataPropertyName = "Duration";
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle2.NullValue = " -";
			this.COL_DURATION.DefaultCellStyle = dataGridViewCellStyle2;
			this.COL_DURATION.HeaderText = "Duration";
			this.COL_DURATION.MaxInputLength = 10;
			this.COL_DURATION.Name = "COL_DURATION";
			this.COL_DURATION.Width = 120;
			// 
			// TemporaryEffectsCtrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.DGV_STATUS_EFFECTS);
			this.Font = new System.Drawing.Font("Verdana", 9F);
			this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.Name = "TemporaryEffectsCtrl";
			this.Size = new System.Drawing.Size(485, 415);
			((System.ComponentModel.ISupportInitialize)(this.DGV_STATUS_EFFECTS)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.DataGridView DGV_STATUS_EFFECTS;
		private System.Windows.Forms.DataGridViewCheckBoxColumn COL_ACTIVATED;
		private System.Windows.Forms.DataGridViewTextBoxColumn COL_NAME;
		private System.Windows.Forms.DataGridViewTextBoxColumn COL_DURATION;
	}
}
