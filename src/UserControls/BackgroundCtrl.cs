/*
 * A user control showing the background image with one link label at its top left; the constructor
 * builds it through InitializeComponent, and Dispose releases the components container when one
 * exists.
 */
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

using ES = System.Text.Encoding;

namespace FFXII_IZJS_Editor.UserControls
{
    public partial class BackgroundCtrl : EditorControlBase
    {
        #region  Designer
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion  //Designer

        public BackgroundCtrl()
        {
            InitializeComponent();
        }
    }
}
