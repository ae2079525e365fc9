/*
 * Shows the bestiary as a filterable grid of monsters with an editable kill count each. Initialize
 * parses the embedded bestiary XML into a monster table and a table of category filters. The grid
 * is bound to a DataView over the monster table, and choosing a filter sets that view's RowFilter.
 * RefreshData copies kill counts from Editor.Miscellaneous into the table, and a finished edit
 * writes the count back and rereads it.
 */
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using FFXII_IZJS_Editor.Properties;
using System.IO;
using System;
using System.Xml.XPath;

namespace FFXII_IZJS_Editor.UserControls
{
    public class BestiaryCtrl : EditorControlBase
    {
        /// <summary>
        /// One row per monster with Index (primary key), Name, Category, Need and Killed, in the
        /// column order the code reads by position.
        /// </summary>
        private DataTable m_dtBestiary;
        private DataTable m_dtFilter;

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
            System.Windows.Forms.Label label1;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.CMB_FILTER = new System.Windows.Forms.ComboBox();
            this.DGV_BESTIARY = new System.Windows.Forms.DataGridView();
            this.COL_NAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COL_KILLED = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COL_NEED = new System.Windows.Forms.DataGridViewTextBoxColumn();
            label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_BESTIARY)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(4, 7);
            label1.Margin = new System.Windows.Forms.Padding(4, 0, 3, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(43, 14);
            label1.TabIndex = 0;
            label1.Text = "筛选:";
            // 
            // CMB_FILTER
            // 
            this.CMB_FILTER.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CMB_FILTER.FormattingEnabled = true;
            this.CMB_FILTER.Location = new System.Drawing.Point(53, 4);
            this.CMB_FILTER.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.CMB_FILTER.Name = "CMB_FILTER";
            this.CMB_FILTER.Size = new System.Drawing.Size(200, 22);
            this.CMB_FILTER.TabIndex = 1;
            this.CMB_FILTER.SelectedIndexChanged += new System.EventHandler(this.CMB_FILTER_SelectedIndexChanged);

            // 
            // DGV_BESTIARY
            // 
            this.DGV_BESTIARY.AllowUserToAddRows = false;
            this.DGV_BESTIARY.AllowUserToDeleteRows = false;
            this.DGV_BESTIARY.AllowUserToResizeRows = false;
            this.DGV_BESTIARY.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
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
            this.DGV_BESTIARY.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DGV_BESTIARY.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV_BESTIARY.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.COL_NAME,
            this.COL_KILLED,
            this.COL_NEED});
            this.DGV_BESTIARY.Location = new System.Drawing.Point(4, 32);
            this.DGV_BESTIARY.Margin = new System.Windows.Forms.Padding(4, 3, 4, 4);
            this.DGV_BESTIARY.Name = "DGV_BESTIARY";
            this.DGV_BESTIARY.RowHeadersVisible = false;
            this.DGV_BESTIARY.Size = new System.Drawing.Size(477, 379);
            this.DGV_BESTIARY.TabIndex = 2;
            this.DGV_BESTIARY.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_BESTIARY_CellClick);
            this.DGV_BESTIARY.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(DGV_BESTIARY_CellEndEdit);
            this.DGV_BESTIARY.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DGV_BESTIARY_DataError);
            // 
            // COL_NAME
            // 
            this.COL_NAME.DataPropertyName = "Name";
            this.COL_NAME.HeaderText = "Name";
            this.COL_NAME.Name = "COL_NAME";
            this.COL_NAME.ReadOnly = true;
            this.COL_NAME.Width = 200;
            // 
            // COL_KILLED
            // 
            this.COL_KILLED.DataPropertyName = "Killed";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.COL_KILLED.DefaultCellStyle = dataGridViewCellStyle2;
            this.COL_KILLED.HeaderText = "Killed";
            this.COL_KILLED.MaxInputLength = 3;
            this.COL_KILLED.Name = "COL_KILLED";
            this.COL_KILLED.Width = 80;

            // 
            // COL_NEED
            // 
            this.COL_NEED.DataPropertyName = "Need";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.COL_NEED.DefaultCellStyle = dataGridViewCellStyle3;
            this.COL_NEED.HeaderText = "Need";
            this.COL_NEED.Name = "COL_NEED";
            this.COL_NEED.ReadOnly = true;
            this.COL_NEED.Width = 80;
            // 
            // BestiaryCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DGV_BESTIARY);
            this.Controls.Add(this.CMB_FILTER);
            this.Controls.Add(label1);
            this.Font = new System.Drawing.Font("Verdana", 9F);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "BestiaryCtrl";
            this.Size = new System.Drawing.Size(485, 415);
            ((System.ComponentModel.ISupportInitialize)(this.DGV_BESTIARY)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();


        }

        #endregion

        public BestiaryCtrl()
        {
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// Called from the constructor after InitializeComponent, since it binds the grid and combo
        /// box created there.
        /// </summary>
        protected override void Initialize()
        {
            MemoryStream ms = new MemoryStream(Resources.XML_Bestiary);
            XPathDocument xmlRoot = new XPathDocument(ms);
            // XPathDocument reads the whole stream in its constructor, so the stream can be closed
            // right after.
            ms.Close();

            XPathNavigator xnBestiary = xmlRoot.CreateNavigator().SelectSingleNode("Bestiary");
            m_dtBestiary = InitBestiary(xnBestiary);
            // InitFilter moves the shared navigator to the document root, so it must run after
            // InitBestiary, which selects relative to the Bestiary node.
            m_dtFilter = InitFilter(xnBestiary);

            DGV_BESTIARY.AutoGenerateColumns = false;
            // With AutoGenerateColumns off only the designer columns appear, matched to table
            // columns by DataPropertyName.
            DGV_BESTIARY.DataSource = new DataView(m_dtBestiary, "", "", DataViewRowState.CurrentRows);
            CMB_FILTER.DataSource = m_dtFilter.DefaultView;
            CMB_FILTER.DisplayMember = "Category";
            CMB_FILTER.ValueMember = "Expression";
        }

        private DataTable InitBestiary(XPathNavigator navBestiary)
        {
            DataTable dt = new DataTable();
            DataColumn[] keys= new DataColumn[1] { dt.Columns.Add("Index", typeof(int))};
            dt.PrimaryKey = keys;
            dt.Columns.Add("Name");
            dt.Columns.Add("Category");
            dt.Columns.Add("Need", typeof(int));
            dt.Columns.Add("Killed", typeof(int));
            XPathNodeIterator xni = navBestiary.Select("Category/Item");


            while (xni.MoveNext())
            {
                DataRow dr = dt.NewRow();
                dr[0] = Convert.ToInt32(xni.Current.GetAttribute("Index", ""));

                string strValue;
                strValue = xni.Current.GetAttribute("Name", "");
                dr[1] = strValue;

                // Category is the Name of the item's parent Category element.
                strValue = xni.Current.SelectSingleNode("..").GetAttribute("Name", "");
                dr[2] = strValue;

                strValue = xni.Current.GetAttribute("Need", "");
                // Stored one less than the XML value; Need="5" gives 4.
                dr[3] = (Convert.ToInt32(strValue) - 1);

                // Killed starts at 0 until RefreshData reads the real counts.
                strValue="0";
                dr[4] = Convert.ToInt32(strValue);
                dt.Rows.Add(dr);
            }
            return dt;
        }

        private DataTable InitFilter(XPathNavigator navBestiary)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Category");
            dt.Columns.Add("Expression");
            DataRow dr = dt.NewRow();
            // The first entry has an empty expression, which clears RowFilter and shows every
            // monster.
            dr[0] = " -";
            dr[1] = "";
            dt.Rows.Add(dr);

            navBestiary.MoveToRoot();
            XPathNodeIterator xni = navBestiary.Select("Bestiary/Category/@Name");
            while (xni.MoveNext())
            {
                dr = dt.NewRow();
                dr[0] = xni.Current.Value;
                // Single quotes are doubled for DataView filter syntax, so a category O'x becomes
                // Category='O''x'.
                dr[1] = "Category='"+xni.Current.Value.Replace("'", "''")+"'";
                dt.Rows.Add(dr);
            }
            return dt;
        }
        
        public override void RefreshData()
        {
            if (Editor == null)
                return;

            // The table's unfiltered view is walked, so rows that the grid's filter hides now are
            // current when another filter shows them.
            foreach (DataRowView drv in m_dtBestiary.DefaultView)
            {
                //skip the row whose foe killed value is currently being edited
                if (DGV_BESTIARY.IsCurrentCellInEditMode && ((DataRowView)DGV_BESTIARY.CurrentRow.DataBoundItem).Row == drv.Row)
                    continue;

                // Column 0 holds the foe ID; column 4, Killed, is only assigned when the count
                // changed.
                int counter = Editor.Miscellaneous.GetFoeKilledCount((int)drv[0]);

                if ((int)drv[4] != counter)
                    drv[4] = counter;
            }
        }
        
        public override void OnFormDeactivate()
        {
            DGV_BESTIARY.EndEdit();
        }
        #region Events
        private void CMB_FILTER_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With nothing selected the current filter is left as it is.
            if(CMB_FILTER.SelectedItem == null)
                return;

            ((DataView)DGV_BESTIARY.DataSource).RowFilter = (string)((DataRowView)CMB_FILTER.SelectedItem)[1];
        }

        private void DGV_BESTIARY_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 1 is Killed; a single click starts editing it with its text selected.
            if (e.RowIndex > -1 && e.ColumnIndex == 1)
                DGV_BESTIARY.BeginEdit(true);
        }

        private void DGV_BESTIARY_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (Editor == null)
                return;

            // Rows are resolved through DataBoundItem because the filter makes grid row numbers
            // differ from table row numbers.
            DataRowView drv = (DataRowView)DGV_BESTIARY.Rows[e.RowIndex].DataBoundItem;

            int foeID = (int)drv[0];
            // A cleared cell gives DBNull; nothing is written then, and the reread below restores
            // the stored count.
            if (drv[4] != DBNull.Value)
                Editor.Miscellaneous.SetFoeKilledCount(foeID, (int)drv[4]);
            // Rereading after the write makes the cell show the value the store holds rather than
            // the typed one.
            drv[4] = Editor.Miscellaneous.GetFoeKilledCount(foeID);
        }
        private void DGV_BESTIARY_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Text that cannot convert to the int Killed column raises DataError; cancelling the
            // edit restores the previous count.
            if (e.ColumnIndex == COL_KILLED.Index && DGV_BESTIARY.IsCurrentCellInEditMode && DGV_BESTIARY.CurrentCell.ColumnIndex == e.ColumnIndex)
                DGV_BESTIARY.CancelEdit();
        }
        #endregion

        #region Generated Stuff
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ComboBox CMB_FILTER;
        private System.Windows.Forms.DataGridView DGV_BESTIARY;

        private System.Windows.Forms.DataGridViewTextBoxColumn COL_NAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn COL_KILLED;
        private System.Windows.Forms.DataGridViewTextBoxColumn COL_NEED;
        #endregion
    }
}
