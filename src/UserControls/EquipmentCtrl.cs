/*
 * Loads the equipment catalogue from the embedded XML resource into one DataTable and shows it
 * three ways: the combo box lists the groups of the current ItemType, the list box shows catalogue
 * items filtered by class and group, and the grid shows only owned items (Quantity>0) sorted by
 * their position in the save data. ItemType chooses both the class used in every filter and the
 * EquipmentItems list from Editor. Every change follows the same order: Acquire, modify,
 * ApplyChanges, then RefreshData copies quantities and positions back into the table.
 * UpdateControls must run after ItemType is set and before RefreshData, because RefreshData walks
 * the view that UpdateControls builds.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Xml.XPath;
using FFXII_IZJS_Editor.Editor;

namespace FFXII_IZJS_Editor.UserControls
{
    public partial class EquipmentCtrl : EditorControlBase
    {
        /// <summary>
        /// Its ToString() is compared with the XML Class names in every row filter, and it also
        /// chooses the list returned by GetCurrentEquipmentItems.
        /// </summary>
        internal ItemType ItemType { get; set; }

        /// <summary>
        /// Value of the filter row that means "all groups"; CMB_FILTER_SelectedIndexChanged
        /// compares the selected value against it.
        /// </summary>
        private const string VALUE_EQUIPMENT_NO_FILTER = " -";

        private DataTable m_dtEquipmentFilter;
        private DataTable m_dtEquipmentList;
        /// <summary>
        /// Rows of the current class only, rebuilt by UpdateControls and walked by RefreshData.
        /// </summary>
        private DataView  m_dvSelClassEqpList;

        public EquipmentCtrl()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it binds data to the designer-created
            // controls.
            Initialize();
        }

        protected override void Initialize()
        {
            //Initialize item lists
            var dataStream = new MemoryStream(Properties.Resources.XML_Equipment);
            XPathDocument xPathDoc = new XPathDocument(dataStream);
            // XPathDocument reads the whole stream in its constructor, so the stream can be closed
            // straight away.
            dataStream.Close();
            var navItems = xPathDoc.CreateNavigator().SelectSingleNode("Equipment");
            // The list box is bound first: binding the combo can raise its SelectedIndexChanged at
            // once, and that handler filters the list box's view.
            InitEquipmentList(navItems);
            InitEquipmentFilter(navItems);
        }

        #region Initialize Methods

        /// <summary>
        /// Initializes item filter combo box.
        /// </summary>
        /// <param name="navEquipment"></param>
        private void InitEquipmentFilter(XPathNavigator navEquipment)
        {
            m_dtEquipmentFilter = new DataTable();
            m_dtEquipmentFilter.Columns.Add("Group");
            m_dtEquipmentFilter.Columns.Add("Class");

            // The first row is the no-filter entry. Its empty Class lets UpdateControls' "OR
            // Class=''" keep it for every item type.
            var row = m_dtEquipmentFilter.NewRow();
            row["Class"] = "";
            row["Group"] = VALUE_EQUIPMENT_NO_FILTER;
            m_dtEquipmentFilter.Rows.Add(row);

            // A node is skipped only when its NonInventory attribute equals 'true'; if the
            // attribute is missing or has any other value, the node is included.
            var iterClass = navEquipment.Select("Class[not(@NonInventory) or @NonInventory!='true']");
            while (iterClass.MoveNext())
            {
                var iterGroup = iterClass.Current.Select("Group[not(@NonInventory) or @NonInventory!='true']");
                // A class with one group or none adds no filter rows, so for that class the combo
                // shows only the no-filter entry.
                if (iterGroup.Count <= 1) { continue; }
                while (iterGroup.MoveNext())
                {
                    row = m_dtEquipmentFilter.NewRow();
                    row["Class"] = iterClass.Current.GetAttribute("Name", "");
                    row["Group"] = iterGroup.Current.GetAttribute("Name", "");
                    m_dtEquipmentFilter.Rows.Add(row);
                }
            }

            // The combo is bound through a DataView so that UpdateControls can cast DataSource
            // back and set its RowFilter.
            CMB_FILTER.DataSource = new DataView(m_dtEquipmentFilter);
            CMB_FILTER.ValueMember = "Group";
            CMB_FILTER.DisplayMember = "Group";
        }

        /// <summary>
        /// Initializes item list box.
        /// </summary>
        /// <param name="navEquipment"></param>
        private void InitEquipmentList(XPathNavigator navEquipment)
        {
            //Initialize equipment select table
            m_dtEquipmentList = new DataTable();
            var primaryKey = new DataColumn[1];
            // ID is the primary key, so an ID repeated in the XML makes Rows.Add throw.
            primaryKey[0] = m_dtEquipmentList.Columns.Add("ID", typeof(int));
            m_dtEquipmentList.PrimaryKey = primaryKey;
            m_dtEquipmentList.Columns.Add("Name");
            m_dtEquipmentList.Columns.Add("Class");
            m_dtEquipmentList.Columns.Add("Group");
            m_dtEquipmentList.Columns.Add("Quantity", typeof(int));
            m_dtEquipmentList.Columns.Add("SortOrder", typeof(int));
            m_dtEquipmentList.ColumnChanging += new DataColumnChangeEventHandler(EquipmentList_ColumnChanging);
            // An item is listed only if its class, its group and the item itself all pass the
            // NonInventory test.
            var iterEqps = navEquipment.Select("Class[not(@NonInventory) or @NonInventory!='true']/Group[not(@NonInventory) or @NonInventory!='true']/Item[not(@NonInventory) or @NonInventory!='true']");
            while (iterEqps.MoveNext())
            {
                DataRow row = m_dtEquipmentList.NewRow();
                row["ID"] = Convert.ToInt32(iterEqps.Current.GetAttribute("ID", ""));
                row["Name"] = iterEqps.Current.GetAttribute("Name", "");
                // The grandparent node is the Class and the parent node is the Group.
                row["Class"] = iterEqps.Current.SelectSingleNode("../..").GetAttribute("Name", "");
                row["Group"] = iterEqps.Current.SelectSingleNode("..").GetAttribute("Name", "");
                // With Quantity 0 the row stays out of the grid until RefreshData reads a real
                // count. SortOrder int.MaxValue puts rows that have not been refreshed last.
                row["Quantity"] = 0;
                row["SortOrder"] = int.MaxValue;
                m_dtEquipmentList.Rows.Add(row);
            }

            //Bind available equipments to ListBox
            LBOX_EQUIPMENT.ValueMember = "ID";
            LBOX_EQUIPMENT.DisplayMember = "Name";
            // The list box and the grid each use their own DataView over the same table, so a
            // quantity written to a row shows in both.
            LBOX_EQUIPMENT.DataSource = new DataView(m_dtEquipmentList);
            //Bind equipped items to DataGridView
            DGV_EQUIPMENT.AutoGenerateColumns = false;
            var dv = new DataView(m_dtEquipmentList);
            // The grid follows the order in the save data because RefreshData stores each item's
            // IndexOf position in SortOrder.
            dv.Sort = "SortOrder ASC";
            DGV_EQUIPMENT.DataSource = dv;
        }

        #endregion

        #region Implemented Methods

        /// <summary>
        /// Updates controls except DataGridView.CurrentCell.
        /// </summary>
        public void UpdateControls()
        {
            // For example, ItemType.武器 gives "武器", and the filters become Class='武器'.
            string strClass = ItemType.ToString();
            m_dvSelClassEqpList = new DataView(m_dtEquipmentList);
            m_dvSelClassEqpList.RowFilter = "Class='" + strClass + "'";
            var dv = (DataView)CMB_FILTER.DataSource;
            dv.RowFilter = "Class='" + strClass + "' OR Class=''";
            dv = (DataView)DGV_EQUIPMENT.DataSource;
            dv.RowFilter = "Class='" + strClass + "' AND Quantity>0";
            // Setting -1 and then 0 makes SelectedIndexChanged fire even when the index was
            // already 0, so the list filter is always built again.
            CMB_FILTER.SelectedIndex = -1;
            CMB_FILTER.SelectedIndex = 0;
        }

        public override void RefreshData()
        {
            if (Editor == null) { return; }
            var equipments = GetCurrentEquipmentItems();
            equipments.Acquire();
            // Stays 0xFFFF unless a grid cell is being edited. In that case the edited row's ID,
            // column 0, is skipped so its typed value is not overwritten.
            int iCurrentItemID = 0xFFFF;
            if (DGV_EQUIPMENT.IsCurrentCellInEditMode)
            {
                iCurrentItemID = (int)((DataRowView)DGV_EQUIPMENT.CurrentRow.DataBoundItem)[0];
            }
            int iValue;
            // Columns 4 and 5 are Quantity and SortOrder. A value is written only when it differs
            // from the one already there.
            foreach (DataRowView row in m_dvSelClassEqpList)
            {
                if ((int)row[0] == iCurrentItemID) { continue; }
                //Update quantity
                iValue = equipments.GetQuantity((int)row[0]);
                if ((int)row[4] != iValue)
                {
                    row[4] = iValue;
                }
                //Update sort order
                iValue = equipments.IndexOf((int)row[0]);
                if ((int)row[5] != iValue)
                {
                    row[5] = iValue;
                }
            }
        }

        /// <summary>
        /// Use this method to cancel editing item quantity before selecting
        /// item list in other tab.
        /// </summary>
        public override void OnFormDeactivate()
        {
            // EndEdit raises CellEndEdit, so a pending quantity goes through the clamp and write
            // in DGV_EQUIPMENT_CellEndEdit.
            DGV_EQUIPMENT.EndEdit();
        }

        #endregion

        #region Event Handlers

        private void CMB_FILTER_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the -1 that UpdateControls sets briefly.
            if (CMB_FILTER.SelectedIndex < 0) { return; }
            string rowFilter = "";
            // For ItemType.オリジナル項目 no class condition is built, so without a group the list shows
            // every catalogue row.
            if (ItemType != ItemType.オリジナル項目)
                rowFilter = "Class='" + ItemType.ToString() + "'";
            if ((string)CMB_FILTER.SelectedValue != VALUE_EQUIPMENT_NO_FILTER)
            {
                // Gives, for example, "Class='武器' AND Group='X'".
                rowFilter += " AND Group='" + (string)CMB_FILTER.SelectedValue + "'";
            }
            var dv = (DataView)LBOX_EQUIPMENT.DataSource;
            dv.RowFilter = rowFilter;
        }

        private void DGV_EQUIPMENT_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            //If user clicks on the cell of the Quantity column,
            //begin editing the cell.
            if (e.RowIndex > -1 && e.ColumnIndex == 1)
            {
                DGV_EQUIPMENT.BeginEdit(true);
            }
        }

        private void DGV_EQUIPMENT_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (Editor == null) { return; }
            // By this point the grid has already stored the typed value in column 4 (Quantity);
            // column 0 is the ID.
            var rowView = (DataRowView)DGV_EQUIPMENT.Rows[e.RowIndex].DataBoundItem;
            int itemID = (int)rowView[0];
            int newQuantity = (int)rowView[4];

            var equipments = GetCurrentEquipmentItems();
            equipments.Acquire();

            if (equipments.Exists(itemID))
            {
                // Clamps the quantity to 1–99. For example, a typed 0 is saved as 1;
                // MaxInputLength 2 keeps typed values at 99 or below.
                if (newQuantity < 1) { newQuantity = 1; }
                else if (newQuantity > 99) { newQuantity = 99; }
                equipments.SetQuantity(itemID, newQuantity);
                equipments.ApplyChanges();
                //Read back the updated quantity value.
                equipments.Acquire();
                rowView[4] = equipments.GetQuantity(itemID);
            }
            else
            {
                //Return focus
                DGV_EQUIPMENT.ClearSelection();
                ActiveControl = LBOX_EQUIPMENT;
            }
        }

        private void EquipmentList_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            // The grid writes a typed quantity into the table before CellEndEdit runs; a 0 would
            // drop the edited row from the Quantity>0 view while the grid commits it, so it is
            // kept at 1 here already. RefreshData skips that row while it is edited.
            if (DGV_EQUIPMENT.IsCurrentCellInEditMode && e.Row == ((DataRowView)DGV_EQUIPMENT.CurrentRow.DataBoundItem).Row && (int)e.ProposedValue < 1)
            {
                e.ProposedValue = 1;
            }
        }

        private void BTN_ADD_Click(object sender, EventArgs e)
        {
            if (Editor == null || LBOX_EQUIPMENT.SelectedIndex < 0) { return; }
            var equipments = GetCurrentEquipmentItems();
            equipments.Acquire();
            // SelectedValue is the item's ID because ValueMember is "ID".
            equipments.Add((int)LBOX_EQUIPMENT.SelectedValue);
            equipments.ApplyChanges();
            RefreshData();
        }

        private void BTN_ADD_ALL_Click(object sender, EventArgs e)
        {
            if (Editor == null || LBOX_EQUIPMENT.Items.Count < 1) { return; }
            int iCount = LBOX_EQUIPMENT.Items.Count;
            if (iCount < 1) { return; }
            int[] itemID_List = new int[iCount];
            for (int i = 0; i < iCount; i++)
            {
                // Items holds only the rows that pass the current filter, so ">>" adds just the
                // items the list box shows.
                itemID_List[i] = (int)((DataRowView)(LBOX_EQUIPMENT.Items[i]))[0];
            }

            var equipments = GetCurrentEquipmentItems();
            equipments.Acquire();
            equipments.Add(itemID_List);
            equipments.ApplyChanges();
            RefreshData();
        }

        private void BTN_DEL_Click(object sender, EventArgs e)
        {
            //Mark the rows containing a selected cell as selected
            EditorControlBase.SelectRowsOfSelectedCells(DGV_EQUIPMENT);
            if (Editor == null || DGV_EQUIPMENT.SelectedRows.Count < 1) { return; }
            int iCount = DGV_EQUIPMENT.SelectedRows.Count;
            var equipments = GetCurrentEquipmentItems();
            equipments.Acquire();

            if (iCount < 1) { return; }
            else if (iCount == 1)
            {
                // Column 0 of the bound row is the item ID.
                equipments.Remove((int)((DataRowView)DGV_EQUIPMENT.SelectedRows[0].DataBoundItem)[0]);
            }
            else if (iCount > 1)
            {
                int[] itemID_List = new int[iCount];
                for (int i = 0; i < iCount; i++)
                {
                    itemID_List[i] = (int)((DataRowView)DGV_EQUIPMENT.SelectedRows[i].DataBoundItem)[0];
                }
                equipments.Remove(itemID_List);
            }
            equipments.ApplyChanges();
            RefreshData();
        }

        private void BTN_DEL_ALL_Click(object sender, EventArgs e)
        {
            if (Editor == null) { return; }
            var equipments = GetCurrentEquipmentItems();
            equipments.Acquire();
            // Clear zeroes every quantity slot of this list before base.Clear().
            equipments.Clear();
            equipments.ApplyChanges();
            RefreshData();
        }

        private void LBOX_EQUIPMENT_DoubleClick(object sender, EventArgs e)
        {
            BTN_ADD_Click(sender, e);
        }

        #endregion

        /// <summary>
        /// Any ItemType other than the four cases returns null.
        /// </summary>
        private EquipmentItems GetCurrentEquipmentItems()
        {
            switch (ItemType)
            {
                case ItemType.武器:
                    return Editor.WeaponList;
                case ItemType.弹矢:
                    return Editor.AmmunitionList;
                case ItemType.防:
                    return Editor.ArmorList;
                case ItemType.Accessory:
                    return Editor.AccessoryList;
            }
            return null;
        }
        /// <summary>
        /// Deleting the cell text leaves a value that cannot be stored in the int Quantity column,
        /// which raises this event.
        /// </summary>
        private void DGV_EQUIPMENT_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            //Catch error triggered by deleting all or part of texts in the cell.
            if (e.ColumnIndex == COL_QUANTITY.Index
                && DGV_EQUIPMENT.IsCurrentCellInEditMode
                && DGV_EQUIPMENT.CurrentCell.ColumnIndex == e.ColumnIndex)
            {
                // CancelEdit puts the cell back to its value from before the edit.
                DGV_EQUIPMENT.CancelEdit();
            }
        }
    }
}
