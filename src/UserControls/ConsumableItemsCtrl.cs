/*
 * Two-pane editor for one game inventory list, either items or loot as chosen by ItemType. The
 * catalogue is read once from embedded XML into a DataTable. The list box shows every catalogue
 * entry of the current class, and the grid shows only owned entries, ordered by their position in
 * the game list. Every action follows the same path: Acquire the ConsumableItems, change it,
 * ApplyChanges, then RefreshData copies quantities and positions back into the table.
 * UpdateControls must run after ItemType is set and before RefreshData, because RefreshData walks
 * the view it creates.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml.XPath;
using FFXII_IZJS_Editor.Editor;
using FFXII_IZJS_Editor.Properties;

namespace FFXII_IZJS_Editor.UserControls
{
    /// <summary>
    /// This control is used for editing the item lists.
    /// </summary>
    public partial class ConsumableItemsCtrl : EditorControlBase
    {
        /// <summary>
        /// One row per catalogue entry. Columns are read by index elsewhere (0 ID, 4 Quantity, 5
        /// SortOrder), so the order of the columns added in InitItemList must not change.
        /// </summary>
        DataTable m_dtItemList;
        /// <summary>
        /// Rows of the current class only; RefreshData updates quantities through this view.
        /// </summary>
        DataView m_dvSelClassItemList;

        public ConsumableItemsCtrl()
        {
            InitializeComponent();
            this.Initialize();
        }

        /// <summary>
        /// Initialize this EditorControlBase object.
        /// Override this method in advanced control classes.
        /// </summary>
        protected override void Initialize()
        {
            // The stream can be closed straight away because XPathDocument reads the whole
            // document in its constructor.
            MemoryStream memAllItems = new MemoryStream(FFXII_IZJS_Editor.Properties.Resources.XML_ItemsAndLoot);
            XPathDocument docAllItems = new XPathDocument(memAllItems);
            memAllItems.Close();

            XPathNavigator navAllItems = docAllItems.CreateNavigator().SelectSingleNode("ItemsAndLoot");
            InitItemList(navAllItems);
        }

        private void InitItemList(XPathNavigator navItems)
        {
            m_dtItemList = new DataTable();

            //PrimaryKey
            DataColumn[] pKeys = new DataColumn[1];
            // ID is the primary key, so a duplicate ID in the XML makes Rows.Add throw.
            pKeys[0] = m_dtItemList.Columns.Add("ID", typeof(int));
            m_dtItemList.PrimaryKey = pKeys;

            m_dtItemList.Columns.Add("Name");
            m_dtItemList.Columns.Add("Class");
            m_dtItemList.Columns.Add("Group");
            m_dtItemList.Columns.Add("Quantity", typeof(int));
            m_dtItemList.Columns.Add("SortOrder", typeof(int));
            m_dtItemList.ColumnChanging += new DataColumnChangeEventHandler(this.ItemList_ColumnChanging);

            XPathNodeIterator niItems = navItems.Select("Class/Group/Item");
            DataRow dRow;
            while (niItems.MoveNext())
            {
                dRow = m_dtItemList.NewRow();
                dRow["ID"] = Convert.ToInt32(niItems.Current.GetAttribute("ID", ""));
                dRow["Name"] = niItems.Current.GetAttribute("Name", "");
                // Class and group come from the Name attributes of the item's grandparent and
                // parent elements. Class is later matched against ItemType.ToString().
                dRow["Class"] = niItems.Current.SelectSingleNode("../..").GetAttribute("Name", "");
                dRow["Group"] = niItems.Current.SelectSingleNode("..").GetAttribute("Name", "");
                // Entries start unowned with SortOrder int.MaxValue. The grid filter hides them,
                // and if shown they would sort last, until RefreshData fills in real values.
                dRow["Quantity"] = 0;
                dRow["SortOrder"] = int.MaxValue;
                m_dtItemList.Rows.Add(dRow);
            }

            this.LBOX_ITEMS.ValueMember = "ID";
            this.LBOX_ITEMS.DisplayMember = "Name";
            // The list box and the grid get separate DataViews over the same table so each can
            // keep its own filter; the grid's view is sorted by SortOrder to follow the game's
            // list order.
            this.LBOX_ITEMS.DataSource = new DataView(m_dtItemList);

            this.DGV_ITEMS.AutoGenerateColumns = false;
            DataView dvAllItems=new DataView(m_dtItemList);
            dvAllItems.Sort = "SortOrder ASC";
            this.DGV_ITEMS.DataSource =dvAllItems;
        }

        /// <summary>
        /// Updates the item control with the current memory data.
        /// </summary>
        public void UpdateControls()
        {
            string itemClassName = this.ItemType.ToString();

            m_dvSelClassItemList = new DataView(m_dtItemList);
            m_dvSelClassItemList.RowFilter = "Class='" + itemClassName + "'";

            DataView dv;
            dv = (DataView)this.LBOX_ITEMS.DataSource;
            dv.RowFilter = "Class='" + itemClassName + "'";

            dv = (DataView)this.DGV_ITEMS.DataSource;
            // Only owned entries appear here; when RefreshData sets a quantity to 0, that row
            // drops out of the grid.
            dv.RowFilter = "Class='" + itemClassName + "' AND Quantity>0";
        }

        public override void RefreshData()
        {
            if (this.Editor == null)
            {
                return;
            }

            ConsumableItems itemList = GetCurrentConsumableItems();
            itemList.Acquire();
            // ushort.MaxValue means no row is being edited.
            int curItemId = ushort.MaxValue;
            // The row whose quantity is being typed is skipped so the refresh does not overwrite
            // the user's unfinished input.
            if (this.DGV_ITEMS.IsCurrentCellInEditMode)
            {
                curItemId = (int)((DataRowView)this.DGV_ITEMS.CurrentRow.DataBoundItem)[0];
            }

            int val;
            foreach (DataRowView dr in m_dvSelClassItemList)
            {
                if ((int)dr[0] != curItemId)
                {
                    val = itemList.GetQuantity((int)dr[0]);
                    // Cells are written only when the value differs, since every write changes the
                    // row and can refilter or resort the grid.
                    if ((int)dr[4] != val)
                    {
                        dr[4] = val;
                    }
                    // The position in the game list becomes the grid's sort key.
                    val = itemList.IndexOf((int)dr[0]);
                    if ((int)dr[5] != val)
                    {
                        dr[5] = val;
                    }
                }
            }
        }
        public override void OnFormDeactivate()
        {
            // Commits a pending quantity edit, which raises CellEndEdit and writes it to memory
            // before the form loses focus.
            this.DGV_ITEMS.EndEdit();
        }
        internal ItemType ItemType { get; set; }
        private void DGV_ITEMS_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.ColumnIndex == this.COL_QUANTITY.Index)
            {
                // Clicking a quantity cell enters edit mode at once with its text selected.
                this.DGV_ITEMS.BeginEdit(true);
            }
        }

        private void DGV_ITEMS_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (this.Editor == null)
            {
                return;
            }
            DataRowView drv = (DataRowView)this.DGV_ITEMS.Rows[e.RowIndex].DataBoundItem;
            int id = (int)drv[0];
            int qty = (int)drv[4];
            ConsumableItems currentList = GetCurrentConsumableItems();
            currentList.Acquire();
            // Quantities are written only for entries that exist in the game list; otherwise the
            // selection is cleared and focus goes back to the list box.
            if (currentList.Exists(id))
            {
                // Clamped to 1..99; for example 0 becomes 1 and 150 becomes 99.
                if (qty < 1)
                {
                    qty = 1;
                }
                else if (qty > 99)
                {
                    qty = 99;
                }

                currentList.SetQuantity(id, qty);
                currentList.ApplyChanges();
                // Reread after applying so the cell shows the value memory actually holds.
                currentList.Acquire();
                qty = currentList.GetQuantity(id);
                drv[4] = qty;
            }
            else
            {
                this.DGV_ITEMS.ClearSelection();
                this.ActiveControl = this.LBOX_ITEMS;
            }
        }

        private void ItemList_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            // The grid writes a typed quantity into the table before CellEndEdit runs; a 0 would
            // drop the edited row from the Quantity>0 view while the grid commits it, so it is
            // kept at 1 here already. RefreshData skips that row while it is edited.
            if (this.DGV_ITEMS.IsCurrentCellInEditMode && e.Row == ((DataRowView)this.DGV_ITEMS.CurrentRow.DataBoundItem).Row && (int)e.ProposedValue < 1)
            {
                e.ProposedValue = 1;
            }
        }

        private void BTN_ADD_Click(object sender, EventArgs e)
        {
            if (this.Editor == null || this.LBOX_ITEMS.SelectedIndex < 0)
            {
                return;
            }

            ConsumableItems itemList = this.GetCurrentConsumableItems();
            itemList.Acquire();
            // SelectedValue is the ID because ValueMember is "ID".
            itemList.Add((int)this.LBOX_ITEMS.SelectedValue);
            itemList.ApplyChanges();
            this.RefreshData();
        }

        private void BTN_ADD_ALL_Click(object sender, EventArgs e)
        {
            if (this.Editor == null || this.LBOX_ITEMS.Items.Count < 1)
            {
                return;
            }

            int count = this.LBOX_ITEMS.Items.Count;
            if (count < 1)
            {
                return;
            }

            int[] values = new int[count];
            for (int i = 0; i < count; i++)
            {
                // Items are DataRowView rows of the list box's class-filtered view; column 0 is
                // the ID.
                values[i] = (int)((DataRowView)this.LBOX_ITEMS.Items[i])[0];
            }
            ConsumableItems itemList = this.GetCurrentConsumableItems();
            itemList.Acquire();
            itemList.Add(values);
            itemList.ApplyChanges();
            this.RefreshData();
        }

        private void BTN_DEL_Click(object sender, EventArgs e)
        {
            // Runs before SelectedRows is read, so the check below sees its result.
            EditorControlBase.SelectRowsOfSelectedCells(this.DGV_ITEMS);
            if (this.Editor == null || this.DGV_ITEMS.SelectedRows.Count < 1)
            {
                return;
            }

            int count = this.DGV_ITEMS.SelectedRows.Count;
            ConsumableItems itemList = this.GetCurrentConsumableItems();
            itemList.Acquire();
            if (count < 1)
            {
                return;
            }
            else if (count == 1)
            {
                // One row uses the single-ID Remove; several rows are collected into an array for
                // one call.
                itemList.Remove((int)((DataRowView)this.DGV_ITEMS.SelectedRows[0].DataBoundItem)[0]);
            }
            else if (count > 1)
            {
                int[] values = new int[count];
                for (int i = 0; i < count; i++)
                {
                    values[i] = (int)((DataRowView)this.DGV_ITEMS.SelectedRows[i].DataBoundItem)[0];
                }
                itemList.Remove(values);
            }
            itemList.ApplyChanges();
            this.RefreshData();
        }

        private void BTN_DEL_ALL_Click(object sender, EventArgs e)
        {
            if (this.Editor == null)
            {
                return;
            }

            ConsumableItems itemList = this.GetCurrentConsumableItems();
            itemList.Acquire();
            // Clears only the list chosen by ItemType.
            itemList.Clear();
            itemList.ApplyChanges();
            this.RefreshData();
        }

        private void LBOX_ITEMS_DoubleClick(object sender, EventArgs e)
        {
            this.BTN_ADD_Click(sender, e);
        }

        private ConsumableItems GetCurrentConsumableItems()
        {
            // Any ItemType other than Item or Loot yields null.
            switch (this.ItemType)
            {
                case ItemType.Item:
                    return this.Editor.ItemList;
                case ItemType.Loot:
                    return this.Editor.LootList;
            }
            return null;
        }

        private void DGV_ITEMS_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // A quantity that cannot be converted while being edited cancels the edit, so the cell
            // returns to its stored value.
            if (e.ColumnIndex == this.COL_QUANTITY.Index &&
               this.DGV_ITEMS.IsCurrentCellInEditMode &&
               this.DGV_ITEMS.CurrentCell.ColumnIndex == e.ColumnIndex)
            {
                this.DGV_ITEMS.CancelEdit();
            }
        }
    }
}
