/*
 * Lets the user set, find or reset the address of the money value in the selected process, and
 * confirms it by reading money, steps and clan points from that address. Every change of address
 * goes through the GilAddress property, which shows the address as eight hex digits and refreshes
 * the read-only check boxes. A refresh does nothing until SelectedProcessMemory is set to a
 * process whose memory can be read and written. The Find button runs GilAddressSearcher over that
 * process and takes its result, while Default restores a fixed address.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FFXII_IZJS_Editor.UserControls
{
    public class GilAddressCtrl : UserControl
    {
        private const int DEFAULT_GIL_ADDRESS = 0x2054AA08;

        private IContainer components;
        private Button BTN_DEFAULT;
        private Button BTN_FIND;
        private TextBox EDT_GIL_ADDRESS;
        private Button BTN_REFRESH;
        private TextBox EDT_CLAN_POINTS;
        private TextBox EDT_STEPS;
        private TextBox EDT_GIL;
        private WebBrowser WEB_BROWSER1;
        internal Button BTN_OK;
        internal Button BTN_OPEN_PROCESS;
        internal Button BTN_CANCEL;

        private int m_gilAddress;

        public GilAddressCtrl()
        {
            InitializeComponent();

            // Set html document text
            WEB_BROWSER1.DocumentText = Properties.Resources.HTML_GilAddressInfo;

            // Set gil address
            GilAddress = Config.GilAddress;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            BTN_DEFAULT = new Button();
            BTN_FIND = new Button();
            EDT_GIL_ADDRESS = new TextBox();
            BTN_REFRESH = new Button();
            EDT_CLAN_POINTS = new TextBox();
            EDT_STEPS = new TextBox();
            EDT_GIL = new TextBox();
            WEB_BROWSER1 = new WebBrowser();
            BTN_OK = new Button();
            BTN_OPEN_PROCESS = new Button();
            BTN_CANCEL = new Button();
            GroupBox groupBox1 = new GroupBox();
            Label label1 = new Label();
            GroupBox groupBox2 = new GroupBox();
            Label label4 = new Label();
            Label label3 = new Label();
            Label label2 = new Label();
            GroupBox groupBox3 = new GroupBox();
            Panel panel1 = new Panel();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(BTN_DEFAULT);
            groupBox1.Controls.Add(BTN_FIND);
            groupBox1.Controls.Add(EDT_GIL_ADDRESS);
            groupBox1.Controls.Add(label1);
            groupBox1.Location = new Point(4, 4);
            groupBox1.Margin = new Padding(4, 4, 3, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(166, 113);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "金钱地址";
            // 
            // BTN_DEFAULT
            // 
            BTN_DEFAULT.Location = new Point(80, 74);
            BTN_DEFAULT.Margin = new Padding(3, 3, 3, 5);
            BTN_DEFAULT.Name = "BTN_DEFAULT";
            BTN_DEFAULT.Size = new Size(80, 23);
            BTN_DEFAULT.TabIndex = 3;
            BTN_DEFAULT.Text = "默认";
            BTN_DEFAULT.UseVisualStyleBackColor = true;
            BTN_DEFAULT.Click += new EventHandler(BTN_DEFAULT_Click);
            // 
            // BTN_FIND
            // 
            BTN_FIND.Location = new Point(80, 45);
            BTN_FIND.Name = "BTN_FIND";
            BTN_FIND.Size = new Size(80, 23);
            BTN_FIND.TabIndex = 2;
            BTN_FIND.Text = "查找";
            BTN_FIND.UseVisualStyleBackColor = true;
            BTN_FIND.Click += new EventHandler(BTN_FIND_Click);
            // 
            // EDT_GIL_ADDRESS
            // 
            EDT_GIL_ADDRESS.CharacterCasing = CharacterCasing.Upper;
            EDT_GIL_ADDRESS.Location = new Point(80, 19);
            EDT_GIL_ADDRESS.Margin = new Padding(0, 3, 3, 3);
            EDT_GIL_ADDRESS.MaxLength = 8;
            EDT_GIL_ADDRESS.Name = "EDT_GIL_ADDRESS";
            EDT_GIL_ADDRESS.Size = new Size(80, 20);
            EDT_GIL_ADDRESS.TabIndex = 1;
            EDT_GIL_ADDRESS.TextAlign = HorizontalAlignment.Right;
            EDT_GIL_ADDRESS.Leave += new EventHandler(EDT_GIL_ADDRESS_Leave);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(6, 22);
            label1.Margin = new Padding(3, 0, 0, 0);
            label1.Name = "label1";
            label1.Size = new Size(74, 13);
            label1.TabIndex = 0;
            label1.Text = "金钱地址 0x";
            // 
            // groupBox2
            // 
            groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            groupBox2.Controls.Add(BTN_REFRESH);
            groupBox2.Controls.Add(EDT_CLAN_POINTS);
            groupBox2.Controls.Add(EDT_STEPS);
            groupBox2.Controls.Add(EDT_GIL);
            groupBox2.Controls.Add(label4);
            groupBox2.Controls.Add(label3);
            groupBox2.Controls.Add(label2);
            groupBox2.Location = new Point(4, 123);
            groupBox2.Margin = new Padding(4, 3, 3, 4);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(166, 276);
            groupBox2.TabIndex = 1;
            groupBox2.TabStop = false;
            groupBox2.Text = "验证数据";
            // 
            // BTN_REFRESH
            // 
            BTN_REFRESH.Location = new Point(80, 97);
            BTN_REFRESH.Name = "BTN_REFRESH";
            BTN_REFRESH.Size = new Size(80, 23);
            BTN_REFRESH.TabIndex = 4;
            BTN_REFRESH.Text = "刷新";
            BTN_REFRESH.UseVisualStyleBackColor = true;
            BTN_REFRESH.Click += new EventHandler(BTN_REFRESH_Click);
            // 
            // EDT_CLAN_POINTS
            // 
            EDT_CLAN_POINTS.BackColor = SystemColors.Window;
            EDT_CLAN_POINTS.Location = new Point(80, 71);
            EDT_CLAN_POINTS.MaxLength = 8;
            EDT_CLAN_POINTS.Name = "EDT_CLAN_POINTS";
            EDT_CLAN_POINTS.ReadOnly = true;
            EDT_CLAN_POINTS.Size = new Size(80, 20);
            EDT_CLAN_POINTS.TabIndex = 3;
            EDT_CLAN_POINTS.TextAlign = HorizontalAlignment.Right;
            // 
            // EDT_STEPS
            // 
            EDT_STEPS.BackColor = SystemColors.Window;
            EDT_STEPS.Location = new Point(80, 45);
            EDT_STEPS.MaxLength = 8;
            EDT_STEPS.Name = "EDT_STEPS";
            EDT_STEPS.ReadOnly = true;
            EDT_STEPS.Size = new Size(80, 20);
            EDT_STEPS.TabIndex = 2;
            EDT_STEPS.TextAlign = HorizontalAlignment.Right;
            // 
            // EDT_GIL
            // 
            EDT_GIL.BackColor = SystemColors.Window;
            EDT_GIL.Location = new Point(80, 19);
            EDT_GIL.MaxLength = 8;
            EDT_GIL.Name = "EDT_GIL";
            EDT_GIL.ReadOnly = true;
            EDT_GIL.Size = new Size(80, 20);
            EDT_GIL.TabIndex = 1;
            EDT_GIL.TextAlign = HorizontalAlignment.Right;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(11, 74);
            label4.Name = "label4";
            label4.Size = new Size(63, 13);
            label4.TabIndex = 0;
            label4.Text = "  公会点数:";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(37, 48);
            label3.Name = "label3";
            label3.Size = new Size(37, 13);
            label3.TabIndex = 0;
            label3.Text = "  步数:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(52, 22);
            label2.Name = "label2";
            label2.Size = new Size(22, 13);
            label2.TabIndex = 0;
            label2.Text = "金钱:";
            // 
            // groupBox3
            // 
            groupBox3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBox3.Controls.Add(panel1);
            groupBox3.Location = new Point(176, 4);
            groupBox3.Margin = new Padding(3, 4, 4, 4);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(436, 395);
            groupBox3.TabIndex = 2;
            groupBox3.TabStop = false;
            groupBox3.Text = "信息";
            // 
            // panel1
            // 
            panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel1.BorderStyle = BorderStyle.Fixed3D;
            panel1.Controls.Add(WEB_BROWSER1);
            panel1.Location = new Point(6, 19);
            panel1.Name = "panel1";
            panel1.Size = new Size(424, 370);
            panel1.TabIndex = 0;
            // 
            // WEB_BROWSER1
            // 
            WEB_BROWSER1.AllowNavigation = false;
            WEB_BROWSER1.AllowWebBrowserDrop = false;
            WEB_BROWSER1.Dock = DockStyle.Fill;
            WEB_BROWSER1.IsWebBrowserContextMenuEnabled = false;
            WEB_BROWSER1.Location = new Point(0, 0);
            WEB_BROWSER1.Margin = new Padding(3, 3, 3, 5);
            WEB_BROWSER1.MinimumSize = new Size(20, 20);
            WEB_BROWSER1.Name = "WEB_BROWSER1";
            WEB_BROWSER1.ScriptErrorsSuppressed = true;
            WEB_BROWSER1.Size = new Size(420, 366);
            WEB_BROWSER1.TabIndex = 0;
            WEB_BROWSER1.WebBrowserShortcutsEnabled = false;
            // 
            // BTN_OK
            // 
            BTN_OK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            BTN_OK.Location = new Point(444, 407);
            BTN_OK.Margin = new Padding(4);
            BTN_OK.Name = "BTN_OK";
            BTN_OK.Size = new Size(80, 23);
            BTN_OK.TabIndex = 3;
            BTN_OK.Text = "确定";
            BTN_OK.UseVisualStyleBackColor = true;
            // 
            // BTN_OPEN_PROCESS
            // 
            BTN_OPEN_PROCESS.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            BTN_OPEN_PROCESS.Location = new Point(4, 407);
            BTN_OPEN_PROCESS.Margin = new Padding(4);
            BTN_OPEN_PROCESS.Name = "BTN_OPEN_PROCESS";
            BTN_OPEN_PROCESS.Size = new Size(144, 23);
            BTN_OPEN_PROCESS.TabIndex = 4;
            BTN_OPEN_PROCESS.Text = "打开另一个进程";
            BTN_OPEN_PROCESS.UseVisualStyleBackColor = true;
            // 
            // BTN_CANCEL
            // 
            BTN_CANCEL.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            BTN_CANCEL.Location = new Point(532, 407);
            BTN_CANCEL.Margin = new Padding(4);
            BTN_CANCEL.Name = "BTN_CANCEL";
            BTN_CANCEL.Size = new Size(80, 23);
            BTN_CANCEL.TabIndex = 5;
            BTN_CANCEL.Text = "取消";
            BTN_CANCEL.UseVisualStyleBackColor = true;
            // 
            // GilAddressCtrl
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(BTN_CANCEL);
            Controls.Add(BTN_OPEN_PROCESS);
            Controls.Add(BTN_OK);
            Controls.Add(groupBox3);
            Controls.Add(groupBox2);
            Controls.Add(groupBox1);
            Name = "GilAddressCtrl";
            Size = new Size(616, 434);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox3.ResumeLayout(false);
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        public int GilAddress
        {
            get { return m_gilAddress; }
            set
            {
                // Set gil address
                m_gilAddress = value;
                // X8 gives eight upper-case hex digits with leading zeros, so 0x2054AA08 shows as
                // 2054AA08, which fits the box's MaxLength of 8.
                EDT_GIL_ADDRESS.Text = m_gilAddress.ToString("X8");

                // Refresh
                RefreshValidationData();
            }
        }
        /// <summary>
        /// Must be set before anything can be read: while it is null, a refresh is skipped and Find
        /// throws.
        /// </summary>
        internal Editor.ProcessMemory SelectedProcessMemory { get; set; }

        /// <summary>
        /// All three values are read through Editor.Miscellaneous built on the current address, so
        /// a wrong address shows values that do not match the game.
        /// </summary>
        public void RefreshValidationData()
        {
            if (SelectedProcessMemory == null || !SelectedProcessMemory.CanReadWriteMemory)
                return;

            // Create memory editor class for miscellaneous
            Editor.Miscellaneous misc = new Editor.Miscellaneous(new Editor.MemoryEditor(SelectedProcessMemory, GilAddress));
            EDT_GIL.Text = misc.Gil.ToString();
            EDT_STEPS.Text = misc.StepsTaken.ToString();
            EDT_CLAN_POINTS.Text = misc.ClanPoints.ToString();
        }

        private void EDT_GIL_ADDRESS_Leave(object sender, EventArgs e)
        {
            int gilAddress;
            // The text is parsed as bare hex with no 0x prefix; invalid text sets the address to
            // 0, and the box then shows 00000000.
            if (int.TryParse(EDT_GIL_ADDRESS.Text, System.Globalization.NumberStyles.AllowHexSpecifier, System.Globalization.CultureInfo.CurrentCulture, out gilAddress))
                GilAddress = gilAddress;
            else
                GilAddress = 0;
        }

        private void BTN_FIND_Click(object sender, EventArgs e)
        {
            if (SelectedProcessMemory == null)
                throw new ArgumentNullException("SelectedProcessMemory");

            if (!SelectedProcessMemory.CanReadWriteMemory)
            {
                MessageBox.Show("无法读取内存在 \"" + SelectedProcessMemory.ProcessName + "\" 进程.", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Inform user about validation checking
            MessageBox.Show("正在搜索金钱地址. 请稍等, 这可能需要几分钟.", Properties.Resources.STR_DEFAULT_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
            if (SelectedProcessMemory == null || !SelectedProcessMemory.CanReadWriteMemory)
                return;

            int newGilAddr = Editor.GilAddressSearcher.FindGilAddress(SelectedProcessMemory);
            // -1 is the searcher's not-found result.
            if (newGilAddr != -1)
            {
                GilAddress = newGilAddr;
                MessageBox.Show("金钱地址已找到. 请确认并验证金钱, 步数和公会点数数值在游戏中对应的数值.", Properties.Resources.STR_DEFAULT_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
                MessageBox.Show("未找到金钱地址.", Properties.Resources.STR_DEFAULT_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void BTN_DEFAULT_Click(object sender, EventArgs e)
        {
            // Set gil address
            GilAddress = DEFAULT_GIL_ADDRESS;
        }

        private void BTN_REFRESH_Click(object sender, EventArgs e)
        {
            // Refresh
            RefreshValidationData();
        }
    }
}
