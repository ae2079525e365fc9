/*
 * Lists a character's temporary status effects from an embedded XML catalogue, each with an
 * Activated checkbox and an editable duration. RefreshData reads the character's effect bits and
 * duration array and copies them into the table. Checkbox changes go through the content-click
 * handler and duration edits through CellEndEdit, and both call SetTempStatusEffect on the same
 * character. CharacterInfo must be set whenever Editor is non-null, because every one of these
 * paths dereferences its ID.
 */
using System;
using System.Collections;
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
	public partial class TemporaryEffectsCtrl : EditorControlBase
	{
		/// <summary>
		/// This is the lowest duration written when an effect that has a duration is switched on.
		/// </summary>
		private const int DEFAULT_DURATION = 42000;   // 01:10:00 (h:mm:ss)
		private DataTable m_dtStatusEffects;
		

		/// <summary>
		/// Selects which character GetCharacter returns in every handler.
		/// </summary>
		internal CharacterInfo CharacterInfo { get; set; }


		#region Constructor
		public TemporaryEffectsCtrl()
		{
			InitializeComponent();
			Initialize();
		}
		#endregion


		#region Methods

		protected override void Initialize()
		{
			m_dtStatusEffects = new DataTable();
			// Add properties (columns) of data table
			DataColumn[] key = new DataColumn[1];
			key[0] = m_dtStatusEffects.Columns.Add("Index", typeof(System.Int32));
			m_dtStatusEffects.PrimaryKey = key;
			m_dtStatusEffects.Columns.Add("Activated", typeof(System.Boolean));
			m_dtStatusEffects.Columns.Add("Name");
			// HasDuration comes from the catalogue. It decides whether the Duration cell can be
			// edited and whether activation writes a nonzero duration.
			m_dtStatusEffects.Columns.Add("HasDuration", typeof(System.Boolean));
			m_dtStatusEffects.Columns.Add("Duration", typeof(System.Int32));
			
			MemoryStream ms = new MemoryStream(Resources.XML_StatusEffects);
			XPathDocument doc = new XPathDocument(ms);
			ms.Close();
			XPathNodeIterator nodes = doc.CreateNavigator().Select("StatusEffects/Temporary/Item");
			while (nodes.MoveNext())
			{
				DataRow r = m_dtStatusEffects.NewRow();
				r[0] = nodes.Current.SelectSingleNode("@Index").ValueAsInt;
				r[1] = false;
				r[2] = nodes.Current.SelectSingleNode("@Name").Value;
				r[3] = nodes.Current.SelectSingleNode("@HasDuration").ValueAsBoolean;
				r[4] = 0;
				m_dtStatusEffects.Rows.Add(r);
			}

			DGV_STATUS_EFFECTS.AutoGenerateColumns = false;
			DGV_STATUS_EFFECTS.DataSource = m_dtStatusEffects.DefaultView;
		}

		public override void RefreshData()
		{
			if (Editor == null) return;

			int currentCellRow = -1;

			// Get status effects
			Character c = Editor.GetCharacter(CharacterInfo.ID);
			int[] durations;
			// data holds one bit per effect and durations holds one value per effect, both
			// addressed by the catalogue Index.
			byte[] data = c.GetTempStatusEffectArrays(out durations);
			// BitArray numbers bits from the lowest bit of the first byte, so Index 10 reads bit 2
			// of data[1].
			BitArray statusEffects = new BitArray(data);

			// Get selected cell
			if (DGV_STATUS_EFFECTS.IsCurrentCellInEditMode)
			{
				// Remembers the Index of the row being edited so that its uncommitted input is not
				// overwritten below.
				currentCellRow = (int)((DataRowView)DGV_STATUS_EFFECTS.CurrentRow.DataBoundItem)[0];
			}

			// Refresh data
			bool b;
			int d;
			foreach (DataRow r in m_dtStatusEffects.Rows)
			{
				if ((int)r[0] != currentCellRow)
				{
					b = statusEffects[(int)r[0]];
					if ((bool)r[1] != b) r[1] = b;
					d = durations[(int)r[0]];
					if ((int)r[4] != d) r[4] = d;
				}
			}
		}

		public override void OnFormDeactivate()
		{
			DGV_STATUS_EFFECTS.EndEdit();
		}
		#endregion


		#region Event Handling
		private void DGV_STATUS_EFFECTS_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			if (Editor == null || e.RowIndex < 0) return;

			// Activated column
			if (e.ColumnIndex == COL_ACTIVATED.Index)
			{
				// Cell value changed
				DGV_STATUS_EFFECTS.EndEdit();
				
				DataRowView r = (DataRowView)DGV_STATUS_EFFECTS.Rows[e.RowIndex].DataBoundItem;
				Character c = Editor.GetCharacter(CharacterInfo.ID);
				// Example: activating an effect whose HasDuration is true and whose stored
				// duration is 500 writes 42000, a stored 60000 is kept, and an effect without a
				// duration always writes 0.
				int duration;
				// Get current duration
				c.GetTempStatusEffect((int)r[0], out duration);
				// If no duration, set to zero
				if ((bool)r[3] == false)
					duration = 0;
				// Else if activated duration is less than 01:10:00, use default duration
				else if (duration < DEFAULT_DURATION)
					duration = DEFAULT_DURATION;
				// Update and get duration
				c.SetTempStatusEffect((int)r[0], (bool)r[1], duration);
				// The cell then shows the duration as the character reports it after the write,
				// not the value passed in.
				c.GetTempStatusEffect((int)r[0], out duration);
				// If changed, update duration cell
				if ((int)r[4] != duration)
				{
					r[4] = duration;
					// Redraws the duration cell so the new value shows at once.
					DGV_STATUS_EFFECTS.UpdateCellValue(COL_DURATION.Index, e.RowIndex);
				}
			}
		}

		private void DGV_STATUS_EFFECTS_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			// Invoke BeginEdit() for duration column
			if (e.RowIndex > -1 && e.ColumnIndex == COL_DURATION.Index)
			{
				// Passing true selects the cell's text, so a single click opens the duration for
				// typing.
				DGV_STATUS_EFFECTS.BeginEdit(true);
			}
		}

		private void DGV_STATUS_EFFECTS_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			if ((e.RowIndex < 0) || (e.ColumnIndex != COL_DURATION.Index))
				return;

			// Duration column only editable if row has duration
			if ((bool)((DataRowView)DGV_STATUS_EFFECTS.Rows[e.RowIndex].DataBoundItem)[3] == false)
				e.Cancel = true;
		}

		private void DGV_STATUS_EFFECTS_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			if (Editor == null) return;
			// Duration column
			if (e.ColumnIndex == COL_DURATION.Index)
			{
				// Writes the edited duration together with the row's current Activated state, so
				// editing a duration never toggles the effect.
				DataRowView r = (DataRowView)DGV_STATUS_EFFECTS.Rows[e.RowIndex].DataBoundItem;
				Character c = Editor.GetCharacter(CharacterInfo.ID);
				// Write new duration to Character
				c.SetTempStatusEffect((int)r[0], (bool)r[1], (int)r[4]);
			}
		}

		private void DGV_STATUS_EFFECTS_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// Invert checkbox value
			if (e.RowIndex < 0 || e.ColumnIndex == COL_DURATION.Index)
				return;

			// Double-clicking outside the duration column toggles Activated (column 0) and saves
			// it through the click handler; on that check box its own clicks have already
			// toggled it.
			if (e.ColumnIndex != 0)
				DGV_STATUS_EFFECTS.Rows[e.RowIndex].Cells[0].Value = !(bool)DGV_STATUS_EFFECTS.Rows[e.RowIndex].Cells[0].Value;
			DGV_STATUS_EFFECTS_CellContentClick(sender, new DataGridViewCellEventArgs(0, e.RowIndex));
		}

		private void DGV_STATUS_EFFECTS_KeyUp(object sender, KeyEventArgs e)
		{
			// Space on the checkbox is left to the grid, and in the duration column it goes to the
			// text edit; elsewhere it toggles Activated.
			if ((DGV_STATUS_EFFECTS.CurrentCell == null) ||
				(DGV_STATUS_EFFECTS.CurrentCell.RowIndex < 0) ||
				(DGV_STATUS_EFFECTS.CurrentCell.ColumnIndex == 0) ||
				(DGV_STATUS_EFFECTS.CurrentCell.ColumnIndex == COL_DURATION.Index)
				) return;

			if ((e.KeyCode == Keys.Space) && (!e.Control && !e.Alt && !e.Shift))
			{
				DGV_STATUS_EFFECTS.Rows[DGV_STATUS_EFFECTS.CurrentCell.RowIndex].Cells[0].Value =
					!(bool)DGV_STATUS_EFFECTS.Rows[DGV_STATUS_EFFECTS.CurrentCell.RowIndex].Cells[0].Value;
				DGV_STATUS_EFFECTS_CellContentClick(sender, new DataGridViewCellEventArgs(0, DGV_STATUS_EFFECTS.CurrentCell.RowIndex));
			}
		}

		// Surpress cell input validation errors
		private void DGV_STATUS_EFFECTS_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			// Clear input
			if ((e.ColumnIndex == COL_DURATION.Index) &&
				(DGV_STATUS_EFFECTS.IsCurrentCellInEditMode) &&
				(DGV_STATUS_EFFECTS.CurrentCell.ColumnIndex == e.ColumnIndex))
			{
				// Text the Int32 Duration column cannot hold, such as letters, raises DataError.
				// Cancelling the edit restores the cell's previous value.
				DGV_STATUS_EFFECTS.CancelEdit();
			}
		}
		#endregion

	}
}
