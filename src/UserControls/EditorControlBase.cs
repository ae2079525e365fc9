/*
 * Base panel for the editor's sections: it gives subclasses the save editor owned by the hosting
 * main form, helpers for reading grid text and widening a cell selection to whole rows, and empty
 * hooks that panels override. When the panel becomes visible, it nudges its height so data grid
 * scroll bars lay out.
 */
using System;
using System.Windows.Forms;

namespace FFXII_IZJS_Editor.UserControls
{
    public class EditorControlBase : UserControl
    {
        #region Properties

        internal Editor.EditorBase Editor
        {
            // The cast only works once the control sits on a MainForm. With no parent form,
            // ParentForm is null and reading m_editor throws.
            get { return ((MainForm)ParentForm).m_editor; }
        }

        #endregion

        #region Methods

        protected static int SAFE_StringToInt(string value)
        {
            int result;
            // Empty, null, non-numeric or out-of-range text all give 0. For example, "12" gives
            // 12, while "abc" and "3000000000" both give 0.
            return int.TryParse(value, out result) ? result : 0;
        }

        protected static void SelectRowsOfSelectedCells(DataGridView dataGridView)
        {
            // Several selected cells in one row just set that row's Selected to true again, so
            // repeats do no harm. Cells at rows 2 and 5 leave rows 2 and 5 selected.
            foreach (DataGridViewCell cell in dataGridView.SelectedCells)
            {
                dataGridView.Rows[cell.RowIndex].Selected = true;
            }
        }

        #endregion

        #region Event Handlers

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (!DesignMode)
            {
                #region Fix DataGridView(s) Scroll Bars

                // When the control is displayed for the first time, it appears the scroll bars in the data grid view(s) are not initialized properly...

                if (Visible)
                {
                    // Hidden or disabled panels skip the nudge. The paired change leaves the final
                    // height as it was.
                    if (Enabled)
                    {
                        Height++;
                        Height--; // ...unless the height "is changed"!
                    }
                }

                #endregion
            }

            // The base call comes after the nudge, so VisibleChanged handlers see the adjusted
            // layout.
            base.OnVisibleChanged(e);
        }

        #endregion

        #region Miscellaneous

        private static void FIX_DataGridViewScrollBars(Control.ControlCollection controls)
        {
            // Not used.

            foreach (Control control in controls)
            {
                var dataGridView = control as DataGridView;
                if (dataGridView != null)
                {
                    dataGridView.Height++;
                    dataGridView.Height--; // ...unless the height "is changed"!
                }
                else
                {
                    FIX_DataGridViewScrollBars(control.Controls);
                }
            }
        }

        #endregion

        #region Methods to Override

        /// <summary>
        /// These hooks are empty by default, so a panel overrides only the ones it needs.
        /// </summary>
        protected virtual void Initialize()
        {
        }

        public virtual void RefreshData()
        {
        }

        public virtual void OnFormDeactivate()
        {
        }

        #endregion
    }
}
