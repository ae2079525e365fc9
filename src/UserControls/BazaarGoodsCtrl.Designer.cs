namespace FFXII_IZJS_Editor.UserControls
{
	partial class BazaarGoodsCtrl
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
			this.DGV_BAZAAR_GOODS = new System.Windows.Forms.DataGridView();
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.COL_ACTIVATED = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.COL_NAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.COL_ITEMS = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.COL_UNLOCKED = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.DGV_BAZAAR_GOODS)).BeginInit();
			this.SuspendLayout();
			// 
			// DGV_BAZAAR_GOODS
			// 
			this.DGV_BAZAAR_GOODS.AllowUserToAddRows = false;
			this.DGV_BAZAAR_GOODS.AllowUserToDeleteRows = false;
			this.DGV_BAZAAR_GOODS.AllowUserToResizeRows = false;
			this.DGV_BAZAAR_GOODS.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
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
			this.DGV_BAZAAR_GOODS.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.DGV_BAZAAR_GOODS.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.DGV_BAZAAR_GOODS.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.COL_ACTIVATED,
			this.COL_NAME,
			this.COL_ITEMS,
			this.COL_UNLOCKED});
			this.DGV_BAZAAR_GOODS.Location = new System.Drawing.Point(4, 3);
			this.DGV_BAZAAR_GOODS.Margin = new System.Windows.Forms.Padding(4, 3, 4, 4);
			this.DGV_BAZAAR_GOODS.Name = "DGV_BAZAAR_GOODS";
			this.DGV_BAZAAR_GOODS.RowHeadersVisible = false;
			this.DGV_BAZAAR_GOODS.Size = new System.Drawing.Size(477, 408);
			this.DGV_BAZAAR_GOODS.TabIndex = 0;
			this.DGV_BAZAAR_GOODS.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_BAZAAR_GOODS_CellContentClick);
			this.DGV_BAZAAR_GOODS.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_BAZAAR_GOODS_CellDoubleClick);
			this.DGV_BAZAAR_GOODS.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DGV_BAZAAR_GOODS_KeyUp);
			// 
			// dataGridViewTextBoxColumn1
			// 
			this.dataGridViewTextBoxColumn1.DataPropertyName = "Name";
			this.dataGridViewTextBoxColumn1.HeaderText = "Name";
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.ReadOnly = true;
			this.dataGridViewTextBoxColumn1.Width = 160;
			// 
			// dataGridViewTextBoxColumn2
			// 
			this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.dataGridViewTextBoxColumn2.DataPropertyName = "Items";
			this.dataGridViewTextBoxColumn2.HeaderText = "Items";
			this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			this.dataGridViewTextBoxColumn2.ReadOnly = true;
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
			// COL_ITEMS
			// 
			this.COL_ITEMS.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.COL_ITEMS.DataPropertyName = "Items";
			this.COL_ITEMS.HeaderText = "Items";
			this.COL_ITEMS.Name = "COL_ITEMS";
			this.COL_ITEMS.ReadOnly = true;
			// 
			// COL_UNLOCKED
			// 
			this.COL_UNLOCKED.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
			this.COL_UNLOCKED.DataPropertyName = "Unlocked";
			this.COL_UNLOCKED.HeaderText = "Unlocked";
			this.COL_UNLOCKED.Name = "COL_UNLOCKED";
			this.COL_UNLOCKED.ToolTipText = "已解锁交易市场 (出售素材).";
			this.COL_UNLOCKED.Width = 70;
			// 
			// BazaarGoodsCtrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.DGV_BAZAAR_GOODS);
			this.Font = new System.Drawing.Font("Verdana", 9F);
			this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.Name = "BazaarGoodsCtrl";
			this.Size = new System.Drawing.Size(485, 415);
			this.Load += new System.EventHandler(this.BazaarGoodsCtrl_Load);
			((System.ComponentModel.ISupportInitialize)(this.DGV_BAZAAR_GOODS)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.DataGridView DGV_BAZAAR_GOODS;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private System.Windows.Forms.DataGridViewCheckBoxColumn COL_ACTIVATED;
		private System.Windows.Forms.DataGridViewTextBoxColumn COL_NAME;
		private System.Windows.Forms.DataGridViewTextBoxColumn COL_ITEMS;
		private System.Windows.Forms.DataGridViewCheckBoxColumn COL_UNLOCKED;
	}
}
