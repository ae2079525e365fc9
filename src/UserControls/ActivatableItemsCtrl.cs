/*
 * Shows one category of activatable items in a grid and keeps each row's check box in step with
 * the game's data. Initialize loads two embedded XML lists into DataTables once. UpdateControls
 * then binds a filtered view chosen by DataType, so DataType must be set and UpdateControls called
 * before RefreshData or any grid handler runs. RefreshData copies the game state into the
 * Activated column. Clicking a box, double-clicking a row, pressing Space or using the
 * activate-all button reads the matching ActivatableItems object, edits it and writes it back with
 * ApplyChanges.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Data;
using System.Collections.Generic;


using FFXII_IZJS_Editor.Editor;
using System.IO;

namespace FFXII_IZJS_Editor.UserControls
{
    public class ActivatableItemsCtrl : EditorControlBase
    {
        // Using a enum to tell the control what type of items it
        // is intended to handle
        public enum DataSourceType
        {
            /// <summary>
            /// The enum names double as filter values: UpdateControls matches them against each
            /// row's Class, so they must equal the Name attribute of a Class element in the XML
            /// data.
            /// </summary>
            魔法 = 0,
            技能 = 1,
            图 = 2,
            KeyItems = 3
        }

        #region Designer Variables

        private IContainer components = null;
        private Button BTN_ACTIVATE_ALL;
        private DataGridView DGV_ITEMS;
        private DataGridViewCheckBoxColumn COL_ACTIVATED;
        private DataGridViewTextBoxColumn COL_NAME;
        private DataGridViewTextBoxColumn COL_GROUP;

        #endregion Designer Variables

        #region Private Properties

        /// <summary>
        /// Holds the rows for both 魔法 and 技能, told apart only by the Class column.
        /// </summary>
        private DataTable m_dtAbilities;
        /// <summary>
        /// Holds the rows for both 图 and KeyItems, likewise split by the Class column.
        /// </summary>
        private DataTable m_dtKeyItems;

        #endregion Private Properties

        #region Constructor

        public ActivatableItemsCtrl()
        {
            // InitializeComponent must run first because Initialize sets a property on DGV_ITEMS,
            // which only exists after it.
            InitializeComponent();
            Initialize();
        }

        #endregion Constructor

        #region Component Designer generated code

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

        /// <summary>
        /// Builds the grid's three bound columns, whose DataPropertyName values must name columns
        /// of the DataTables; only the check box column is left editable.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            this.BTN_ACTIVATE_ALL = new Button();
            this.DGV_ITEMS = new DataGridView();
            this.COL_ACTIVATED = new DataGridViewCheckBoxColumn();
            this.COL_NAME = new DataGridViewTextBoxColumn();
            this.COL_GROUP = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.DGV_ITEMS)).BeginInit();
            this.SuspendLayout();
            // 
            // BTN_ACTIVATE_ALL
            // 
            this.BTN_ACTIVATE_ALL.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.BTN_ACTIVATE_ALL.Location = new Point(321, 386);
            this.BTN_ACTIVATE_ALL.Margin = new Padding(3, 3, 4, 4);
            this.BTN_ACTIVATE_ALL.Name = "BTN_ACTIVATE_ALL";
            this.BTN_ACTIVATE_ALL.Size = new Size(160, 25);
            this.BTN_ACTIVATE_ALL.TabIndex = 1;
            this.BTN_ACTIVATE_ALL.Text = "开启所有关键道具";
            this.BTN_ACTIVATE_ALL.UseVisualStyleBackColor = true;
            this.BTN_ACTIVATE_ALL.Click += new EventHandler(this.BTN_ACTIVATE_ALL_Click);
            // 
            // DGV_ITEMS
            // 
            this.DGV_ITEMS.AllowUserToAddRows = false;
            this.DGV_ITEMS.AllowUserToDeleteRows = false;
            this.DGV_ITEMS.AllowUserToResizeRows = false;
            this.DGV_ITEMS.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = SystemColors.Control;
            headerStyle.Font = new Font("Verdana", 9F);
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.Padding = new Padding(0, 3, 0, 4);
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.DGV_ITEMS.ColumnHeadersDefaultCellStyle = headerStyle;
            this.DGV_ITEMS.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV_ITEMS.Columns.AddRange(new DataGridViewColumn[] {
                this.COL_ACTIVATED,
                this.COL_NAME,
                this.COL_GROUP});
            this.DGV_ITEMS.Location = new Point(4, 4);
            this.DGV_ITEMS.Margin = new Padding(4, 4, 4, 3);
            this.DGV_ITEMS.Name = "DGV_ITEMS";
            this.DGV_ITEMS.RowHeadersVisible = false;
            this.DGV_ITEMS.Size = new Size(477, 376);
            this.DGV_ITEMS.TabIndex = 0;
            this.DGV_ITEMS.CellContentClick += new DataGridViewCellEventHandler(this.DGV_ITEMS_CellContentClick);
            this.DGV_ITEMS.CellDoubleClick += new DataGridViewCellEventHandler(this.DGV_ITEMS_CellDoubleClick);
            this.DGV_ITEMS.KeyUp += new KeyEventHandler(this.DGV_ITEMS_KeyUp);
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
            // COL_GROUP
            // 
            this.COL_GROUP.DataPropertyName = "Group";
            this.COL_GROUP.HeaderText = "Group";
            this.COL_GROUP.Name = "COL_GROUP";
            this.COL_GROUP.ReadOnly = true;
            this.COL_GROUP.Width = 160;
            // 
            // ActivatableItemsCtrl
            // 
            this.AutoScaleDimensions = new SizeF(8F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.DGV_ITEMS);
            this.Controls.Add(this.BTN_ACTIVATE_ALL);
            this.Font = new Font("Verdana", 9F);
            this.Margin = new Padding(4, 3, 4, 3);
            this.Name = "ActivatableItemsCtrl";
            this.Size = new Size(485, 415);
            ((ISupportInitialize)(this.DGV_ITEMS)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code

        #region Initialization

        /// <summary>
        /// Initializes the control's underlying data
        /// </summary>
        protected override void Initialize()
        {
            // Load and init XML Abilities
            MemoryStream ms = new MemoryStream(Properties.Resources.XML_Abilities);
            // XPathDocument reads the whole stream when it is constructed, so the stream can be
            // closed right after.
            XPathDocument xDoc = new XPathDocument(ms);
            ms.Close();

            // SelectSingleNode returns null when the root element has another name, and
            // InitItemList would then fail on its first Select.
            m_dtAbilities = InitItemList(xDoc.CreateNavigator().SelectSingleNode("Abilities"));

            // Load and init XML KeyItems
            ms = new MemoryStream(Properties.Resources.XML_KeyItems);
            xDoc = new XPathDocument(ms);
            ms.Close();

            m_dtKeyItems = InitItemList(xDoc.CreateNavigator().SelectSingleNode("KeyItems"));

            // Turn off AutoGenerateColumns
            DGV_ITEMS.AutoGenerateColumns = false;
        }

        /// <summary>
        /// Helper to initialize DataTables. Called by Initialize()
        /// </summary>
        /// <returns>The Item's DataTable</returns>
        private DataTable InitItemList(XPathNavigator navItems)
        {
            // Column order matters: ID at index 0 and Activated at index 4 are read by position in
            // RefreshData, the click handler and the activate-all button.
            DataTable dt = new DataTable();
            DataColumn[] cols = new DataColumn[1];

            cols[0] = dt.Columns.Add("ID", typeof(int));
            // With ID as the primary key, an XML list that repeats an ID makes Rows.Add throw a
            // ConstraintException.
            dt.PrimaryKey = cols;
            dt.Columns.Add("Name");
            dt.Columns.Add("Class");
            dt.Columns.Add("Group");
            dt.Columns.Add("Activated", typeof(bool));

            // Each match is one Item nested as Class/Group/Item under the root, and items at any
            // other depth are not loaded.
            XPathNodeIterator nodeClasses = navItems.Select("Class/Group/Item");
            DataRow newRow;

            while (nodeClasses.MoveNext())
            {
                newRow = dt.NewRow();
                // A missing attribute comes back as an empty string, so an Item without a numeric
                // ID makes Convert.ToInt32 throw a FormatException.
                newRow["ID"] = Convert.ToInt32(nodeClasses.Current.GetAttribute("ID", ""));
                newRow["Name"] = nodeClasses.Current.GetAttribute("Name", "");
                // The grandparent Class element gives the value UpdateControls filters on, and the
                // parent Group element gives the name shown in the Group column.
                newRow["Class"] = nodeClasses.Current.SelectSingleNode("../..").GetAttribute("Name", "");
                newRow["Group"] = nodeClasses.Current.SelectSingleNode("..").GetAttribute("Name", "");
                // Every row starts unchecked until RefreshData sets the value read from the game.
                newRow["Activated"] = false; // Set default false

                dt.Rows.Add(newRow);
            }

            return dt;
        }

        /// <summary>
        /// Binds the grid to the view for the current DataType and retitles the button; for
        /// example, 技能 gives the filter Class='技能' over m_dtAbilities and the button text 开启所有技能.
        /// </summary>
        public void UpdateControls()
        {
            string strDataType = DataType.ToString();
            string strFilter = "Class='" + strDataType + "'";

            // A DataType outside these four values leaves the previous DataSource in place.
            if (DataType == DataSourceType.魔法 || DataType == DataSourceType.技能)
            {
                DGV_ITEMS.DataSource = new DataView(m_dtAbilities, strFilter, "", DataViewRowState.CurrentRows);
            }
            else if (DataType == DataSourceType.图 || DataType == DataSourceType.KeyItems)
            {
                DGV_ITEMS.DataSource = new DataView(m_dtKeyItems, strFilter, "", DataViewRowState.CurrentRows);
            }

            // KeyItems still filters on Class='KeyItems', but the button shows the Chinese label
            // instead of the enum name.
            if (DataType == DataSourceType.KeyItems)
                strDataType = "关键道具";

            BTN_ACTIVATE_ALL.Text = "开启所有" + strDataType;
        }

        #endregion Initialization

        #region Base Override

        /// <summary>
        /// Refreshes the control's data from the FFXII process
        /// </summary>
        public override void RefreshData()
        {
            // Without an attached Editor there is no game data to read, so the check boxes stay as
            // they are.
            if (Editor == null)
                return;

            // Acquire rereads the game memory so the values compared below are current.
            ActivatableItems AIData = GetCurrentActivatableItems();
            AIData.Acquire();

            bool isActivated;
            // The cast yields null until UpdateControls has set a DataView, so UpdateControls must
            // run before this loop.
            foreach (DataRowView drv in DGV_ITEMS.DataSource as DataView)
            {
                isActivated = AIData.Exists(Convert.ToInt32(drv[0]));

                // Only rows whose value differs are written, and rows that already match are left
                // untouched.
                if ((bool)drv[4] != isActivated)
                    drv[4] = isActivated;
            }
        }

        /// <summary>
        /// Called by the main form when it becomes deactivated
        /// </summary>
        public override void OnFormDeactivate()
        {
            // Ends any check box edit still in progress when the main form loses focus, so no
            // uncommitted value is left in the grid.
            DGV_ITEMS.EndEdit();
        }

        #endregion Base Override

        #region Event Handlers

        /// <summary>
        /// Note: Courtesy of Microsoft - 
        /// http://msdn.microsoft.com/en-us/library/system.windows.forms.datagridviewcellcollection.aspx
        /// 
        /// Also taken from: http://www.pcreview.co.uk/forums/datagridviewcheckboxcolumn-behaves-odd-t530668.html
        /// </summary>
        private void DGV_ITEMS_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Ignore clicks that are not in our checkbox column.
            if (Editor == null || e.RowIndex < 0 || e.ColumnIndex != 0)
                return;

            // Commit the current value of the checkbox.
            DGV_ITEMS.EndEdit();

            // DataBoundItem is the DataRowView for this row of the filtered view, so e.RowIndex
            // indexes the view, not the DataTable.
            DataRowView drv = DGV_ITEMS.Rows[e.RowIndex].DataBoundItem as DataRowView;
            int itemID = (int)drv[0];
            // Because the edit was committed above, this already holds the box's new state:
            // checked adds the ID and unchecked removes it.
            bool isActivating = (bool)drv[4];   // Indicates the Activated column's new value

            ActivatableItems AIData = GetCurrentActivatableItems();
            // Acquire comes before the edit, so the change is made on the game's current data and
            // not on what was read earlier.
            AIData.Acquire();

            if (isActivating)
                AIData.Add(itemID);
            else
                AIData.Remove(itemID);

            // Writes the edited bits back to the game; until this call the change exists only in
            // the in-memory BitArray.
            AIData.ApplyChanges();
        }

        private void BTN_ACTIVATE_ALL_Click(object sender, EventArgs e)
        {
            if (Editor == null)
                return;

            DataView dv = (DGV_ITEMS.DataSource as DataView);
            // Only the rows of the current filtered view are collected, so the button activates
            // just the category being shown.
            int count = dv.Count;
            int[] itemIDs = new int[count];

            ActivatableItems AIData = GetCurrentActivatableItems();
            AIData.Acquire();

            for (int i = 0; i < count; i++)
                itemIDs[i] = (int)dv[i][0];     // "0" is the "ID" column for this Data table

            AIData.Add(itemIDs);
            AIData.ApplyChanges();

            // Update UI and re-sync with game
            DGV_ITEMS.UpdateCellValue(DGV_ITEMS.CurrentCell.ColumnIndex, DGV_ITEMS.CurrentCell.RowIndex);
            // RefreshData rereads the game and checks the box of every item now present.
            RefreshData();
        }

        /// <summary>
        /// Toggles isActivating on double click
        /// </summary>
        private void DGV_ITEMS_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report row index -1 and are ignored.
            if (e.RowIndex < 0)
                return;

            // Flips the bound check box value, then passes column 0 to the click handler to reuse
            // its Acquire, Add or Remove and ApplyChanges path, so a double click on any cell
            // toggles that row. On the check box itself its own clicks have already toggled it,
            // so it is not flipped again and the handler writes the state it shows.
            if (e.ColumnIndex != 0)
                DGV_ITEMS.Rows[e.RowIndex].Cells[0].Value =
                    !(bool)DGV_ITEMS.Rows[e.RowIndex].Cells[0].Value;

            DGV_ITEMS_CellContentClick(sender, new DataGridViewCellEventArgs(0, e.RowIndex));
        }

        /// <summary>
        /// Toggles isActivating if space bar pressed
        /// </summary>
        private void DGV_ITEMS_KeyUp(object sender, KeyEventArgs e)
        {
            // Ignore key presses on the checkbox column itself; it toggles on its own.
            if (DGV_ITEMS.CurrentCell == null || DGV_ITEMS.CurrentCell.RowIndex < 0 || DGV_ITEMS.CurrentCell.ColumnIndex == 0)
                return;

            // Only a bare Space toggles the row; the key is ignored while Ctrl, Alt or Shift is
            // held.
            if (e.KeyCode == Keys.Space && !e.Control && !e.Alt && !e.Shift)
            {
                // Performs the same flip and handler call as a double click, applied to the
                // current cell's row.
                DGV_ITEMS.Rows[DGV_ITEMS.CurrentCell.RowIndex].Cells[0].Value =
                    !(bool)DGV_ITEMS.Rows[DGV_ITEMS.CurrentCell.RowIndex].Cells[0].Value;

                DGV_ITEMS_CellContentClick(sender,
                    new DataGridViewCellEventArgs(0, DGV_ITEMS.CurrentCell.RowIndex));
            }
        }

        #endregion Event Handlers

        /// <summary>
        /// Selects the table and filter in UpdateControls and the game list in
        /// GetCurrentActivatableItems, so changing it needs another UpdateControls call.
        /// </summary>
        internal DataSourceType DataType { get; set; }

        #region Private Methods

        private ActivatableItems GetCurrentActivatableItems()
        {
            switch (DataType)
            {
                case DataSourceType.魔法: return Editor.MagickList;
                case DataSourceType.技能: return Editor.TechnickList;
            }
            // 图 and KeyItems both fall through to KeyItemList, matching the m_dtKeyItems table
            // they share.
            return Editor.KeyItemList;
        }

        #endregion Private Methods
    }
}
