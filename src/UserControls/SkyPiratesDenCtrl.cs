/*
 * Shows the collectible figurines as a checkbox grid and keeps each checkbox in step with a flag
 * held by the loaded editor's Miscellaneous section. Initialize builds a DataTable from an
 * embedded XML resource with every flag cleared. RefreshData later copies the real flags in once
 * an editor is attached. Mouse clicks, double-clicks, the space key and the activate-all button
 * all write through Editor.Miscellaneous and then read the flag back, so the grid shows what the
 * editor holds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.XPath;

using FFXII_IZJS_Editor.Editor;
using FFXII_IZJS_Editor.Properties;

namespace FFXII_IZJS_Editor.UserControls
{
    public class SkyPiratesDenCtrl : EditorControlBase
    {
        #region Private Fields
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DataGridView DGV_SKY_PIRATES_DEN;
        private Button BTN_ACTIVATE_ALL;
        private DataGridViewCheckBoxColumn COL_ACTIVATED;
        private DataGridViewTextBoxColumn COL_STATUETTE;
        private DataGridViewTextBoxColumn COL_TITLE;
        /// <summary>
        /// Backing table that the grid binds to through its DefaultView; the handlers read cells by
        /// position, so index 0 is Index and index 3 is Activated, as laid out in InitSPD.
        /// </summary>
        private DataTable m_dtSPD;
        #endregion

        #region Public Constructor
        /// <summary>
        /// 构造函数
        /// </summary>
        public SkyPiratesDenCtrl()
        {
            // InitializeComponent must run first, since Initialize binds the grid that it creates.
            InitializeComponent();
            this.Initialize();
        }
        #endregion

        #region Protected Methods (Override)
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle cs = new DataGridViewCellStyle();
            this.DGV_SKY_PIRATES_DEN = new DataGridView();
            this.BTN_ACTIVATE_ALL = new Button();
            this.COL_ACTIVATED = new DataGridViewCheckBoxColumn();
            this.COL_STATUETTE = new DataGridViewTextBoxColumn();
            this.COL_TITLE = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_SKY_PIRATES_DEN)).BeginInit();
            this.SuspendLayout();
            // 
            // DGV_SKY_PIRATES_DEN
            // 
            this.DGV_SKY_PIRATES_DEN.AllowUserToAddRows = false;
            this.DGV_SKY_PIRATES_DEN.AllowUserToDeleteRows = false;
            this.DGV_SKY_PIRATES_DEN.AllowUserToResizeRows = false;
            this.DGV_SKY_PIRATES_DEN.Anchor = (AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
                        | AnchorStyles.Left) | AnchorStyles.Right);
            cs.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cs.BackColor = SystemColors.Control;
            cs.Font = new Font("Verdana", 9F);
            cs.ForeColor = SystemColors.WindowText;
            cs.Padding = new Padding(0, 3, 0, 4);
            cs.SelectionBackColor = SystemColors.Highlight;
            cs.SelectionForeColor = SystemColors.HighlightText;
            cs.WrapMode = DataGridViewTriState.True;
            this.DGV_SKY_PIRATES_DEN.ColumnHeadersDefaultCellStyle = cs;
            this.DGV_SKY_PIRATES_DEN.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV_SKY_PIRATES_DEN.Columns.AddRange(new DataGridViewColumn[] {
            this.COL_ACTIVATED,
            this.COL_STATUETTE,
            this.COL_TITLE});
            this.DGV_SKY_PIRATES_DEN.Location = new Point(4, 4);
            this.DGV_SKY_PIRATES_DEN.Margin = new Padding(4, 4, 4, 4);
            this.DGV_SKY_PIRATES_DEN.Name = "DGV_SKY_PIRATES_DEN";
            this.DGV_SKY_PIRATES_DEN.RowHeadersVisible = false;
            this.DGV_SKY_PIRATES_DEN.Size = new Size(477, 375);
            this.DGV_SKY_PIRATES_DEN.TabIndex = 0;
            this.DGV_SKY_PIRATES_DEN.CellContentClick += new DataGridViewCellEventHandler(this.DGV_SKY_PIRATES_DEN_CellContentClick);
            this.DGV_SKY_PIRATES_DEN.CellDoubleClick += new DataGridViewCellEventHandler(this.DGV_SKY_PIRATES_DEN_CellDoubleClick);
            this.DGV_SKY_PIRATES_DEN.KeyUp += new KeyEventHandler(this.DGV_SKY_PIRATES_DEN_KeyUp);
            // 
            // BTN_ACTIVATE_ALL
            // 
            this.BTN_ACTIVATE_ALL.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            this.BTN_ACTIVATE_ALL.Location = new Point(321, 386);
            this.BTN_ACTIVATE_ALL.Margin = new Padding(3, 3, 4, 4);
            this.BTN_ACTIVATE_ALL.Name = "BTN_ACTIVATE_ALL";
            this.BTN_ACTIVATE_ALL.Size = new Size(160, 25);
            this.BTN_ACTIVATE_ALL.TabIndex = 1;
            this.BTN_ACTIVATE_ALL.Text = "开启所有塑像";
            this.BTN_ACTIVATE_ALL.UseVisualStyleBackColor = true;
            this.BTN_ACTIVATE_ALL.Click += new EventHandler(this.BTN_ACTIVATE_ALL_Click);
            // 
            // COL_ACTIVATED
            // 
            this.COL_ACTIVATED.DataPropertyName = "Activated";
            this.COL_ACTIVATED.HeaderText = "";
            this.COL_ACTIVATED.Name = "COL_ACTIVATED";
            this.COL_ACTIVATED.Width = 24;
            // 
            // COL_STATUETTE
            // 
            this.COL_STATUETTE.DataPropertyName = "Figurine";
            this.COL_STATUETTE.HeaderText = "Figurine";
            this.COL_STATUETTE.Name = "COL_STATUETTE";
            this.COL_STATUETTE.ReadOnly = true;
            this.COL_STATUETTE.Width = 160;
            // 
            // COL_TITLE
            // 
            this.COL_TITLE.DataPropertyName = "Title";
            this.COL_TITLE.HeaderText = "Title";
            this.COL_TITLE.Name = "COL_TITLE";
            this.COL_TITLE.ReadOnly = true;
            this.COL_TITLE.Width = 160;
            // 
            // SkyPiratesDenCtrl
            // 
            this.AutoScaleDimensions = new SizeF(8F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.BTN_ACTIVATE_ALL);
            this.Controls.Add(this.DGV_SKY_PIRATES_DEN);
            this.Font = new Font("Verdana", 9F);
            this.Margin = new Padding(4, 3, 4, 3);
            this.Name = "SkyPiratesDenCtrl";
            this.Size = new Size(485, 415);
            ((System.ComponentModel.ISupportInitialize)(this.DGV_SKY_PIRATES_DEN)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
        #region Protected Methods (Override)
        protected override void Initialize()
        {
            // The figurine list comes from an embedded XML resource; XPathDocument reads the whole
            // stream in its constructor, so the stream can be closed straight after.
            MemoryStream mem = new MemoryStream(Resources.XML_SkyPiratesDen);
            XPathDocument docSPD = new XPathDocument(mem);
            mem.Close();
            XPathNavigator navSPD = docSPD.CreateNavigator().SelectSingleNode("SkyPiratesDen");
            m_dtSPD = InitSPD(navSPD);
            // With automatic columns off, only the three designer columns appear, matched to table
            // columns through DataPropertyName, and Index stays hidden.
            DGV_SKY_PIRATES_DEN.AutoGenerateColumns = false;
            DGV_SKY_PIRATES_DEN.DataSource = m_dtSPD.DefaultView;
        }
        #endregion

        #region Protected Methods (Implementation)
        /// <summary>
        /// 初始化天空海盗窝数据表
        /// </summary>
        /// <param name="navSPD">表示包含天空海盗窝数据的节点</param>
        /// <returns>与天空海盗窝相对应的数据表</returns>
        private DataTable InitSPD(XPathNavigator navSPD)
        {
            DataTable dtSPD = new DataTable();
            // 加入列以及定义主键列
            DataColumn[] PrimaryKeyColumns = new DataColumn[1];
            PrimaryKeyColumns[0] = dtSPD.Columns.Add("Index", typeof(System.Int32));
            // Index is the primary key, so two XML items with the same Index make Rows.Add throw.
            dtSPD.PrimaryKey = PrimaryKeyColumns;
            dtSPD.Columns.Add("Figurine");
            dtSPD.Columns.Add("Title");
            dtSPD.Columns.Add("Activated", typeof(System.Boolean));
            // 添加内容
            XPathNodeIterator iter = navSPD.Select("Item");
            while (iter.MoveNext())
            {
                DataRow rowNew = dtSPD.NewRow();
                // An item without an Index attribute yields an empty string here, which
                // Convert.ToInt32 rejects with a FormatException.
                rowNew[0] = Convert.ToInt32(iter.Current.GetAttribute("Index", String.Empty));
                rowNew[1] = iter.Current.GetAttribute("Figurine", String.Empty);
                rowNew[2] = iter.Current.GetAttribute("Title", String.Empty);
                // Rows start cleared; the real state arrives only when RefreshData runs with an
                // editor attached.
                rowNew[3] = false;
                dtSPD.Rows.Add(rowNew);
            }
            return dtSPD;
        }
        #endregion
        #region Public Methods (IEditorContent Implementation)

        public override void RefreshData()
        {
            if (Editor == null)
                return;
            bool active;
            foreach (DataRowView drv in (DataView)DGV_SKY_PIRATES_DEN.DataSource)
            {
                active = Editor.Miscellaneous.GetSkyPiratesDenItem((int)drv[0]);
                // A row is assigned only when its flag differs, so unchanged rows are left
                // untouched.
                if ((bool)drv[3] != active)
                    drv[3] = active;
            }
        }

        public override void OnFormDeactivate()
        {
            // Commits a pending checkbox edit so no uncommitted value is left in the grid when the
            // form loses focus.
            DGV_SKY_PIRATES_DEN.EndEdit();
        }
        #endregion

        #region Private Methods (Event Handlers)
        private void DGV_SKY_PIRATES_DEN_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks on the checkbox column of a data row go on; clicks on the header row
            // report a RowIndex of -1.
            if (Editor == null || e.RowIndex < 0 || e.ColumnIndex != 0)
                return;
            // A checkbox click leaves the toggled value pending in the cell; committing it first
            // is what makes drv[3] below read the new state rather than the old one.
            DGV_SKY_PIRATES_DEN.EndEdit();
            DataRowView drv = (DataRowView)DGV_SKY_PIRATES_DEN.Rows[e.RowIndex].DataBoundItem;
            int index = (int)drv[0];
            bool active = (bool)drv[3];
            Editor.Miscellaneous.SetSkyPiratesDenItem(index, active);
            // Reading the flag back makes the row show what the editor actually stored after the
            // set.
            drv[3] = Editor.Miscellaneous.GetSkyPiratesDenItem(index);
        }

        private void BTN_ACTIVATE_ALL_Click(object sender, EventArgs e)
        {
            if (Editor == null)
                return;
            // any edited values get applied...
            DGV_SKY_PIRATES_DEN.UpdateCellValue(DGV_SKY_PIRATES_DEN.CurrentCell.ColumnIndex, DGV_SKY_PIRATES_DEN.CurrentCell.RowIndex);
            // then change values
            foreach (DataRowView drv in (DataView)DGV_SKY_PIRATES_DEN.DataSource)
            {
                // Sets every flag in the editor first; RefreshData afterwards copies them all into
                // the grid in one pass.
                Editor.Miscellaneous.SetSkyPiratesDenItem((int)drv[0], true);
            }
            // display refresh...
            RefreshData();
        }

        private void DGV_SKY_PIRATES_DEN_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            // Toggles that row's checkbox cell and sends it down the same path as a checkbox
            // click, passing column 0 so CellContentClick's column test passes. On the checkbox
            // itself its own clicks have already toggled it.
            if (e.ColumnIndex != 0)
                DGV_SKY_PIRATES_DEN.Rows[e.RowIndex].Cells[0].Value = !(bool)DGV_SKY_PIRATES_DEN.Rows[e.RowIndex].Cells[0].Value;
            DGV_SKY_PIRATES_DEN_CellContentClick(sender, new DataGridViewCellEventArgs(0, e.RowIndex));
        }

        private void DGV_SKY_PIRATES_DEN_KeyUp(object sender, KeyEventArgs e)
        {
            // Space on the checkbox column is left to the grid's own toggling; this handler acts
            // only when another column of a row is current.
            if (DGV_SKY_PIRATES_DEN.CurrentCell == null || DGV_SKY_PIRATES_DEN.CurrentCell.RowIndex < 0 || DGV_SKY_PIRATES_DEN.CurrentCell.ColumnIndex == 0)
                return;
            // Only a bare Space counts; with Ctrl, Alt or Shift held, nothing happens.
            if (e.KeyCode == Keys.Space && !(e.Control || e.Alt || e.Shift))
            {
                DGV_SKY_PIRATES_DEN.Rows[DGV_SKY_PIRATES_DEN.CurrentCell.RowIndex].Cells[0].Value = !(bool)DGV_SKY_PIRATES_DEN.Rows[DGV_SKY_PIRATES_DEN.CurrentCell.RowIndex].Cells[0].Value;
                DGV_SKY_PIRATES_DEN_CellContentClick(sender, new DataGridViewCellEventArgs(0, DGV_SKY_PIRATES_DEN.CurrentCell.RowIndex));
            }
        }
        #endregion
    }
}
