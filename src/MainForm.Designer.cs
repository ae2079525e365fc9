namespace FFXII_IZJS_Editor
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ToolStripMenuItem MNU_FILE;
            System.Windows.Forms.ToolStripMenuItem MNU_OPEN;
            System.Windows.Forms.ToolStripMenuItem MNU_OPEN_PROCESS;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
            System.Windows.Forms.ToolStripMenuItem MNU_EXIT;
            System.Windows.Forms.ToolStripMenuItem MNU_OPTIONS;
            System.Windows.Forms.ToolStripMenuItem MNU_HELP;
            System.Windows.Forms.ToolStripMenuItem MNU_ABOUT;
            this.MNU_MAIN = new System.Windows.Forms.MenuStrip();
            this.MNU_SAVE = new System.Windows.Forms.ToolStripMenuItem();
            this.MNU_SAVE_AS = new System.Windows.Forms.ToolStripMenuItem();
            this.MNU_CLOSE = new System.Windows.Forms.ToolStripMenuItem();
            this.MNU_GOTO_NEXT_EDITOR = new System.Windows.Forms.ToolStripMenuItem();
            this.MNU_EXPAND_NODES_ON_CLICK = new System.Windows.Forms.ToolStripMenuItem();
            this.TV_NAVIGATION = new System.Windows.Forms.TreeView();
            this.PNL_EDITOR = new System.Windows.Forms.Panel();
            this.CTRL_BACKGROUND = new FFXII_IZJS_Editor.UserControls.BackgroundCtrl();
            this.CTRL_GIL_ADDRESS = new FFXII_IZJS_Editor.UserControls.GilAddressCtrl();
            this.CTRL_GENERAL = new FFXII_IZJS_Editor.UserControls.GeneralCtrl();
            this.CTRL_CONSUMABLE_ITEMS = new FFXII_IZJS_Editor.UserControls.ConsumableItemsCtrl();
            this.CTRL_EQUIPMENT = new FFXII_IZJS_Editor.UserControls.EquipmentCtrl();
            this.CTRL_ACTIVATABLE_ITEMS = new FFXII_IZJS_Editor.UserControls.ActivatableItemsCtrl();
            this.CTRL_BESTIARY = new FFXII_IZJS_Editor.UserControls.BestiaryCtrl();
            this.CTRL_SKY_PIRATES_DEN = new FFXII_IZJS_Editor.UserControls.SkyPiratesDenCtrl();
            this.CTRL_BAZAAR_GOODS = new FFXII_IZJS_Editor.UserControls.BazaarGoodsCtrl();
            this.CTRL_GAMBITS = new FFXII_IZJS_Editor.UserControls.GambitsCtrl();
            this.CTRL_PERMANENT_EFFECTS = new FFXII_IZJS_Editor.UserControls.PermanentEffectsCtrl();
            this.CTRL_NATURAL_EFFECTS = new FFXII_IZJS_Editor.UserControls.NaturalEffectsCtrl();
            this.CTRL_TEMPORARY_EFFECTS = new FFXII_IZJS_Editor.UserControls.TemporaryEffectsCtrl();
            this.DLG_OPEN = new System.Windows.Forms.OpenFileDialog();
            this.DLG_SAVE = new System.Windows.Forms.SaveFileDialog();
            this.TMR_REFRESH = new System.Windows.Forms.Timer(this.components);
            MNU_FILE = new System.Windows.Forms.ToolStripMenuItem();
            MNU_OPEN = new System.Windows.Forms.ToolStripMenuItem();
            MNU_OPEN_PROCESS = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            MNU_EXIT = new System.Windows.Forms.ToolStripMenuItem();
            MNU_OPTIONS = new System.Windows.Forms.ToolStripMenuItem();
            MNU_HELP = new System.Windows.Forms.ToolStripMenuItem();
            MNU_ABOUT = new System.Windows.Forms.ToolStripMenuItem();
            this.MNU_MAIN.SuspendLayout();
            this.PNL_EDITOR.SuspendLayout();
            this.SuspendLayout();
            // 
            // MNU_MAIN
            // 
            this.MNU_MAIN.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            MNU_FILE,
            MNU_OPTIONS,
            MNU_HELP});
            this.MNU_MAIN.Location = new System.Drawing.Point(0, 0);
            this.MNU_MAIN.Name = "MNU_MAIN";
            this.MNU_MAIN.Size = new System.Drawing.Size(804, 24);
            this.MNU_MAIN.TabIndex = 0;
            // 
            // MNU_FILE
            // 
            MNU_FILE.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            MNU_OPEN,
            MNU_OPEN_PROCESS,
            toolStripSeparator1,
            this.MNU_SAVE,
            this.MNU_SAVE_AS,
            this.MNU_CLOSE,
            toolStripSeparator2,
            MNU_EXIT});
            MNU_FILE.Name = "MNU_FILE";
            MNU_FILE.Text = "文件(&F)";
            // 
            // MNU_OPEN
            // 
            MNU_OPEN.Name = "MNU_OPEN";
            MNU_OPEN.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            MNU_OPEN.Text = "打开存档(&O)...";
            MNU_OPEN.Click += new System.EventHandler(this.MNU_OPEN_Click);
            // 
            // MNU_OPEN_PROCESS
            // 
            MNU_OPEN_PROCESS.Name = "MNU_OPEN_PROCESS";
            MNU_OPEN_PROCESS.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            MNU_OPEN_PROCESS.Text = "打开进程(&P)...";
            MNU_OPEN_PROCESS.Click += new System.EventHandler(this.MNU_OPEN_PROCESS_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // MNU_SAVE
            // 
            this.MNU_SAVE.Name = "MNU_SAVE";
            this.MNU_SAVE.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.MNU_SAVE.Text = "保存(&S)";
            this.MNU_SAVE.Click += new System.EventHandler(this.MNU_SAVE_Click);
            // 
            // MNU_SAVE_AS
            // 
            this.MNU_SAVE_AS.Name = "MNU_SAVE_AS";
            this.MNU_SAVE_AS.Text = "另存为(&A)...";
            this.MNU_SAVE_AS.Click += new System.EventHandler(this.MNU_SAVE_AS_Click);
            // 
            // MNU_CLOSE
            // 
            this.MNU_CLOSE.Name = "MNU_CLOSE";
            this.MNU_CLOSE.Text = "关闭(&C)";
            this.MNU_CLOSE.Click += new System.EventHandler(this.MNU_CLOSE_Click);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // MNU_EXIT
            // 
            MNU_EXIT.Name = "MNU_EXIT";
            MNU_EXIT.Text = "退出(&X)";
            MNU_EXIT.Click += new System.EventHandler(this.MNU_EXIT_Click);
            // 
            // MNU_OPTIONS
            // 
            MNU_OPTIONS.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MNU_GOTO_NEXT_EDITOR,
            this.MNU_EXPAND_NODES_ON_CLICK});
            MNU_OPTIONS.Name = "MNU_OPTIONS";
            MNU_OPTIONS.Text = "选项(&T)";
            // 
            // MNU_GOTO_NEXT_EDITOR
            // 
            this.MNU_GOTO_NEXT_EDITOR.CheckOnClick = true;
            this.MNU_GOTO_NEXT_EDITOR.Name = "MNU_GOTO_NEXT_EDITOR";
            this.MNU_GOTO_NEXT_EDITOR.Text = "自动转到下个修改位置";
            this.MNU_GOTO_NEXT_EDITOR.Click += new System.EventHandler(this.MNU_GOTO_NEXT_EDITOR_Click);
            // 
            // MNU_EXPAND_NODES_ON_CLICK
            // 
            this.MNU_EXPAND_NODES_ON_CLICK.CheckOnClick = true;
            this.MNU_EXPAND_NODES_ON_CLICK.Name = "MNU_EXPAND_NODES_ON_CLICK";
            this.MNU_EXPAND_NODES_ON_CLICK.Text = "单击展开节点";
            this.MNU_EXPAND_NODES_ON_CLICK.Click += new System.EventHandler(this.MNU_EXPAND_NODES_ON_CLICK_Click);
            // 
            // MNU_HELP
            // 
            MNU_HELP.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            MNU_ABOUT});
            MNU_HELP.Name = "MNU_HELP";
            MNU_HELP.Text = "帮助(&H)";
            // 
            // MNU_ABOUT
            // 
            MNU_ABOUT.Name = "MNU_ABOUT";
            MNU_ABOUT.Text = "关于(&A)...";
            MNU_ABOUT.Click += new System.EventHandler(this.MNU_ABOUT_Click);
            // 
            // TV_NAVIGATION
            // 
            this.TV_NAVIGATION.Dock = System.Windows.Forms.DockStyle.Left;
            this.TV_NAVIGATION.HideSelection = false;
            this.TV_NAVIGATION.Location = new System.Drawing.Point(0, 24);
            this.TV_NAVIGATION.Name = "TV_NAVIGATION";
            this.TV_NAVIGATION.Size = new System.Drawing.Size(180, 440);
            this.TV_NAVIGATION.TabIndex = 1;
            this.TV_NAVIGATION.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TV_NAVIGATION_AfterSelect);
            this.TV_NAVIGATION.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TV_NAVIGATION_NodeMouseClick);
            // 
            // PNL_EDITOR
            // 
            this.PNL_EDITOR.Controls.Add(this.CTRL_BACKGROUND);
            this.PNL_EDITOR.Controls.Add(this.CTRL_GIL_ADDRESS);
            this.PNL_EDITOR.Controls.Add(this.CTRL_GENERAL);
            this.PNL_EDITOR.Controls.Add(this.CTRL_CONSUMABLE_ITEMS);
            this.PNL_EDITOR.Controls.Add(this.CTRL_EQUIPMENT);
            this.PNL_EDITOR.Controls.Add(this.CTRL_ACTIVATABLE_ITEMS);
            this.PNL_EDITOR.Controls.Add(this.CTRL_BESTIARY);
            this.PNL_EDITOR.Controls.Add(this.CTRL_SKY_PIRATES_DEN);
            this.PNL_EDITOR.Controls.Add(this.CTRL_BAZAAR_GOODS);
            this.PNL_EDITOR.Controls.Add(this.CTRL_GAMBITS);
            this.PNL_EDITOR.Controls.Add(this.CTRL_PERMANENT_EFFECTS);
            this.PNL_EDITOR.Controls.Add(this.CTRL_NATURAL_EFFECTS);
            this.PNL_EDITOR.Controls.Add(this.CTRL_TEMPORARY_EFFECTS);
            this.PNL_EDITOR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PNL_EDITOR.Location = new System.Drawing.Point(180, 24);
            this.PNL_EDITOR.Name = "PNL_EDITOR";
            this.PNL_EDITOR.Size = new System.Drawing.Size(624, 440);
            this.PNL_EDITOR.TabIndex = 2;
            // 
            // CTRL_BACKGROUND
            // 
            this.CTRL_BACKGROUND.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CTRL_BACKGROUND.Name = "CTRL_BACKGROUND";
            this.CTRL_BACKGROUND.Visible = false;
            this.CTRL_BACKGROUND.LNK_GOTO_NEXT_EDITOR.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LNK_GOTO_NEXT_EDITOR_LinkClicked);
            // 
            // CTRL_GIL_ADDRESS
            // 
            this.CTRL_GIL_ADDRESS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CTRL_GIL_ADDRESS.Name = "CTRL_GIL_ADDRESS";
            this.CTRL_GIL_ADDRESS.Visible = false;
            this.CTRL_GIL_ADDRESS.BTN_OK.Click += new System.EventHandler(this.CTRL_GIL_ADDRESS_BTN_OK_Click);
            this.CTRL_GIL_ADDRESS.BTN_CANCEL.Click += new System.EventHandler(this.CTRL_GIL_ADDRESS_BTN_CANCEL_Click);
            this.CTRL_GIL_ADDRESS.BTN_OPEN_PROCESS.Click += new System.EventHandler(this.CTRL_GIL_ADDRESS_BTN_OPEN_PROCESS_Click);
            // 
            // CTRL_GENERAL
            // 
            this.CTRL_GENERAL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CTRL_GENERAL.Name = "CTRL_GENERAL";
            this.CTRL_GENERAL.Visible = false;
            // 
            // CTRL_CONSUMABLE_ITEMS
            // 
            this.CTRL_CONSUMABLE_ITEMS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CTRL_CONSUMABLE_ITEMS.Name = "CTRL_CONSUMABLE_ITEMS";
            this.CTRL_CONSUMABLE_ITEMS.Visible = false;
            // 
            // CTRL_EQUIPMENT
            // 
            this.CTRL_EQUIPMENT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CTRL_EQUIPMENT.Name = "CTRL_EQUIPMENT";
            this.CTRL_EQUIPMENT.Visible = false;
            // 
            // CTRL_ACTIVATABLE_ITEMS
            // 
            this.CTRL_ACTIVATABLE_ITEMS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CTRL_ACTIVATABLE_ITEMS.Name = "CTRL_ACTIVATABLE_ITEMS";
            this.CTRL_ACTIVATABLE_ITEMS.Visible = false;
            // 
            // CTRL_BESTIARY
            // 
            this.CTRL_BESTIARY.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CTRL_BESTIARY.Name = "CTRL_BESTIARY";
            this.CTRL_BESTIARY.Visible = false;
            // 
            // CTRL_SKY_PIRATES_DEN
            // 
            this.CTRL_SKY_PIRATES_DEN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CTRL_SKY_PIRATES_DEN.Name = "CTRL_SKY_PIRATES_DEN";
            this.CTRL_SKY_PIRATES_DEN.Visible = false;
            // 
            // CTRL_BAZAAR_GOODS
            // 
            this.CTRL_BAZAAR_GOODS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CTRL_BAZAAR_GOODS.Name = "CTRL_BAZAAR_GOODS";
            this.CTRL_BAZAAR_GOODS.Visible = false;
            // 
            // CTRL_GAMBITS
            // 
            this.CTRL_GAMBITS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CTRL_GAMBITS.Name = "CTRL_GAMBITS";
            this.CTRL_GAMBITS.Visible = false;
            // 
            // CTRL_PERMANENT_EFFECTS
            // 
            this.CTRL_PERMANENT_EFFECTS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CTRL_PERMANENT_EFFECTS.Name = "CTRL_PERMANENT_EFFECTS";
            this.CTRL_PERMANENT_EFFECTS.Visible = false;
            // 
            // CTRL_NATURAL_EFFECTS
            // 
            this.CTRL_NATURAL_EFFECTS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CTRL_NATURAL_EFFECTS.Name = "CTRL_NATURAL_EFFECTS";
            this.CTRL_NATURAL_EFFECTS.Visible = false;
            // 
            // CTRL_TEMPORARY_EFFECTS
            // 
            this.CTRL_TEMPORARY_EFFECTS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CTRL_TEMPORARY_EFFECTS.Name = "CTRL_TEMPORARY_EFFECTS";
            this.CTRL_TEMPORARY_EFFECTS.Visible = false;
            // 
            // DLG_OPEN
            // 
            this.DLG_OPEN.Filter = "所有存档|*.*|Memory Card存档 (*.psu)|*.psu|CodeBreaker存档 (*.cbs)|*.cbs|Action Replay MAX存档 (*.max;*.pws)|*.max;*.pws";
            this.DLG_OPEN.Title = "打开存档";
            // 
            // DLG_SAVE
            // 
            this.DLG_SAVE.Filter = "所有存档|*.*";
            this.DLG_SAVE.Title = "另存为";
            // 
            // TMR_REFRESH
            // 
            this.TMR_REFRESH.Interval = 1000;
            this.TMR_REFRESH.Tick += new System.EventHandler(this.TMR_REFRESH_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(804, 464);
            this.Controls.Add(this.PNL_EDITOR);
            this.Controls.Add(this.TV_NAVIGATION);
            this.Controls.Add(this.MNU_MAIN);
            this.Font = new System.Drawing.Font("Verdana", 9F);
            this.MainMenuStrip = this.MNU_MAIN;
            this.MinimumSize = new System.Drawing.Size(820, 500);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "最终幻想12国际版修改器";
            this.Deactivate += new System.EventHandler(this.MainForm_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.MNU_MAIN.ResumeLayout(false);
            this.MNU_MAIN.PerformLayout();
            this.PNL_EDITOR.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip MNU_MAIN;
        private System.Windows.Forms.ToolStripMenuItem MNU_SAVE;
        private System.Windows.Forms.ToolStripMenuItem MNU_SAVE_AS;
        private System.Windows.Forms.ToolStripMenuItem MNU_CLOSE;
        private System.Windows.Forms.ToolStripMenuItem MNU_GOTO_NEXT_EDITOR;
        private System.Windows.Forms.ToolStripMenuItem MNU_EXPAND_NODES_ON_CLICK;
        private System.Windows.Forms.TreeView TV_NAVIGATION;
        private System.Windows.Forms.Panel PNL_EDITOR;
        private FFXII_IZJS_Editor.UserControls.BackgroundCtrl CTRL_BACKGROUND;
        private FFXII_IZJS_Editor.UserControls.GilAddressCtrl CTRL_GIL_ADDRESS;
        private FFXII_IZJS_Editor.UserControls.GeneralCtrl CTRL_GENERAL;
        private FFXII_IZJS_Editor.UserControls.ConsumableItemsCtrl CTRL_CONSUMABLE_ITEMS;
        private FFXII_IZJS_Editor.UserControls.EquipmentCtrl CTRL_EQUIPMENT;
        private FFXII_IZJS_Editor.UserControls.ActivatableItemsCtrl CTRL_ACTIVATABLE_ITEMS;
        private FFXII_IZJS_Editor.UserControls.BestiaryCtrl CTRL_BESTIARY;
        private FFXII_IZJS_Editor.UserControls.SkyPiratesDenCtrl CTRL_SKY_PIRATES_DEN;
        private FFXII_IZJS_Editor.UserControls.BazaarGoodsCtrl CTRL_BAZAAR_GOODS;
        private FFXII_IZJS_Editor.UserControls.GambitsCtrl CTRL_GAMBITS;
        private FFXII_IZJS_Editor.UserControls.PermanentEffectsCtrl CTRL_PERMANENT_EFFECTS;
        private FFXII_IZJS_Editor.UserControls.NaturalEffectsCtrl CTRL_NATURAL_EFFECTS;
        private FFXII_IZJS_Editor.UserControls.TemporaryEffectsCtrl CTRL_TEMPORARY_EFFECTS;
        private System.Windows.Forms.OpenFileDialog DLG_OPEN;
        private System.Windows.Forms.SaveFileDialog DLG_SAVE;
        private System.Windows.Forms.Timer TMR_REFRESH;
    }
}
