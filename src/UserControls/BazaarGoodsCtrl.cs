/*
 * Shows a fixed catalogue of bazaar goods, read from an embedded XML resource, in a grid whose two
 * checkbox columns mirror each item's Activated and Unlocked flags in the save data. Initialize
 * builds the table once, and RefreshData copies the flags from Editor.Miscellaneous into it. Every
 * checkbox change, whether by click, double-click or Space, ends in the content-click handler,
 * which writes the combined flags back.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.XPath;

using FFXII_IZJS_Editor.Editor;
using FFXII_IZJS_Editor.Properties;

namespace FFXII_IZJS_Editor.UserControls
{
	public partial class BazaarGoodsCtrl : EditorControlBase
	{
		/// <summary>
		/// One row per catalogue entry, with columns in the order Index, Activated, Name, Items,
		/// Unlocked. The numeric indexes r[0], r[1] and r[4] elsewhere rely on that order.
		/// </summary>
		private DataTable m_dtBazaarGoods;


		#region Constructor
		public BazaarGoodsCtrl()
		{
			InitializeComponent();
			Initialize();
		}
		#endregion


		#region Methods

		protected override void Initialize()
		{
			m_dtBazaarGoods = new DataTable();
			// Add properties (columns) of data table
			DataColumn[] key = new DataColumn[1];
			key[0] = m_dtBazaarGoods.Columns.Add("Index", typeof(System.Int32));
			// Index is the primary key, so a catalogue that repeats an Index makes Rows.Add throw.
			m_dtBazaarGoods.PrimaryKey = key;
			m_dtBazaarGoods.Columns.Add("Activated", typeof(System.Boolean));
			m_dtBazaarGoods.Columns.Add("Name");
			m_dtBazaarGoods.Columns.Add("Items");
			m_dtBazaarGoods.Columns.Add("Unlocked", typeof(System.Boolean));

			MemoryStream ms = new MemoryStream(Resources.XML_BazaarGoods);
			XPathDocument doc = new XPathDocument(ms);
			ms.Close();
			XPathNodeIterator nodes = doc.CreateNavigator().Select("BazaarGoods/Item");
			while (nodes.MoveNext())
			{
				DataRow r = m_dtBazaarGoods.NewRow();
				// An Item without an Index, Name or Items attribute makes SelectSingleNode return
				// null, and this loop then throws.
				r[0] = nodes.Current.SelectSingleNode("@Index").ValueAsInt;
				r[1] = false;
				r[2] = nodes.Current.SelectSingleNode("@Name").Value;
				r[3] = nodes.Current.SelectSingleNode("@Items").Value;
				r[4] = false;
				m_dtBazaarGoods.Rows.Add(r);
			}

			// Grid columns bind to the table columns through their DataPropertyName instead of
			// being generated.
			DGV_BAZAAR_GOODS.AutoGenerateColumns = false;
			DGV_BAZAAR_GOODS.DataSource = m_dtBazaarGoods.DefaultView;
		}

		public override void RefreshData()
		{
			if (Editor == null) return;

			// Refresh data
			bool b;
			BazaarItemStates states;
			foreach (DataRow r in m_dtBazaarGoods.Rows)
			{
				states = Editor.Miscellaneous.GetBazaarItemStates((int)r[0]);
				b = (states & BazaarItemStates.Activated) != 0;
				// A cell is assigned only when it differs, so rows that already match are left
				// untouched.
				if ((bool)r[1] != b) r[1] = b;
				b = (states & BazaarItemStates.Unlocked) != 0;
				if ((bool)r[4] != b) r[4] = b;
			}

		}

		public override void OnFormDeactivate()
		{
			DGV_BAZAAR_GOODS.EndEdit();
		}
		#endregion


		#region Event Handling

		private void BazaarGoodsCtrl_Load(object sender, EventArgs e)
		{
			COL_ITEMS.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
			COL_UNLOCKED.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
		}

		private void DGV_BAZAAR_GOODS_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			if (Editor == null || e.RowIndex < 0) return;

			// Cell value changed
			DGV_BAZAAR_GOODS.EndEdit();

			// The commit above means r[1] and r[4] already hold the value just clicked.
			DataRowView r = (DataRowView)DGV_BAZAAR_GOODS.Rows[e.RowIndex].DataBoundItem;
			BazaarItemStates states = Editor.Miscellaneous.GetBazaarItemStates((int)r[0]);

			if (e.ColumnIndex == COL_ACTIVATED.Index)
			{
				// Setting the flag and then XOR-ing it clears the flag when the box is unchecked,
				// and the other bits stay as they were. For example, Activated|Unlocked with
				// Activated unchecked becomes Unlocked.
				states |= BazaarItemStates.Activated;
				if (!((bool)r[1])) states ^= BazaarItemStates.Activated;
			}
			else if (e.ColumnIndex == COL_UNLOCKED.Index)
			{
				states |= BazaarItemStates.Unlocked;
				if (!((bool)r[4])) states ^= BazaarItemStates.Unlocked;
			}
		
			// Clicks on the text columns write the flags back unchanged.
			Editor.Miscellaneous.SetBazaarItemStates((int)r[0], states);
		}

		private void DGV_BAZAAR_GOODS_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// Invert checkbox value
			if (e.RowIndex < 0) return;
			// Double-clicking anywhere in the row toggles the Activated cell (column 0), then
			// reuses the click handler to save it; on that check box its own clicks have already
			// toggled it.
			if (e.ColumnIndex != 0)
				DGV_BAZAAR_GOODS.Rows[e.RowIndex].Cells[0].Value = !(bool)DGV_BAZAAR_GOODS.Rows[e.RowIndex].Cells[0].Value;
			DGV_BAZAAR_GOODS_CellContentClick(sender, new DataGridViewCellEventArgs(0, e.RowIndex));
		}

		private void DGV_BAZAAR_GOODS_KeyUp(object sender, KeyEventArgs e)
		{
			// Space on a checkbox column is left to the grid itself; on any other column it
			// toggles Activated.
			if ((DGV_BAZAAR_GOODS.CurrentCell == null) ||
				(DGV_BAZAAR_GOODS.CurrentCell.RowIndex < 0) ||
				(DGV_BAZAAR_GOODS.CurrentCell.ColumnIndex == COL_ACTIVATED.Index) ||
				(DGV_BAZAAR_GOODS.CurrentCell.ColumnIndex == COL_UNLOCKED.Index)
				) return;

			if ((e.KeyCode == Keys.Space) && (!e.Control && !e.Alt && !e.Shift))
			{
				DGV_BAZAAR_GOODS.Rows[DGV_BAZAAR_GOODS.CurrentCell.RowIndex].Cells[0].Value =
					!(bool)DGV_BAZAAR_GOODS.Rows[DGV_BAZAAR_GOODS.CurrentCell.RowIndex].Cells[0].Value;
				DGV_BAZAAR_GOODS_CellContentClick(sender, new DataGridViewCellEventArgs(0, DGV_BAZAAR_GOODS.CurrentCell.RowIndex));
			}
		}
		#endregion
	}
}
