/*
 * Builds the about dialog. The constructor fills the title, product name and version labels from
 * the application's own metadata. It then pulls the running executable's icon through user32 and
 * shows it in the picture box. The OK button only sets DialogResult to OK, which closes the dialog
 * when it was shown modally.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace FFXII_IZJS_Editor
{
    /// <summary>
    /// This class is used for displaying the AboutBox for this application.
    /// </summary>
    public partial class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();
            // Initialize AboutBox form.
            this.Text = String.Format("   关于 {0}", Application.ProductName);
            this.LBL_PRODUCT.Text = Application.ProductName;
            this.LBL_VERSION.Text = String.Format("      版本 {0}", Application.ProductVersion);
            this.LBL_COPYRIGHT.Text = "汉化:青竹 翻译:lumen|ZED\0\0\0\0";
            // Extract icon from file and display it
            IntPtr hIcon;
            uint icocount, ret;
            // Asks for exactly one icon (nIcons 1), at index 0, sized 128x128, from the running
            // executable; the native handle comes back in hIcon.
            ret = PrivateExtractIcons(Application.ExecutablePath, 0, 128, 128, out hIcon, out icocount, 1, 0);
            // uint.MaxValue is the failure result; on failure the picture box is left without an
            // image.
            if (ret != uint.MaxValue)
            {
                // The bitmap is made from the handle before DestroyIcon runs, so this order must
                // stay; destroying first would leave no icon to draw from.
                this.PICBX_ICON.Image = Icon.FromHandle(hIcon).ToBitmap();
                DestroyIcon(hIcon);
            }
        }

        private void BTN_OK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modally shown form closes it and returns OK to the caller.
            this.DialogResult = DialogResult.OK;
        }

        #region Windows API functions for icon extract and deletion.
        [DllImport("USER32.DLL", EntryPoint = "PrivateExtractIcons", CharSet = CharSet.Unicode)]
        public static extern uint PrivateExtractIcons(string lpszFile, int nIconIndex, int cxIcon, int cyIcon, out IntPtr phicon, out uint piconid, uint nIcons, uint flags);

        [DllImport("USER32.DLL", EntryPoint = "DestroyIcon", CharSet = CharSet.Unicode)]
        public static extern int DestroyIcon(IntPtr hIcon);

        private const uint LR_DEFAULTCOLOR = 0x0000;
        #endregion
    }
}
