/*
 * A Windows Forms page that shows the editor's miscellaneous save data and writes the user's edits
 * back through Editor.Miscellaneous. Initialize turns the designer's string Tags into ints and
 * sorts the summon check boxes and party combo boxes by them, so each Tag is a bit or slot index.
 * RefreshData pulls every value in and skips controls that have focus. Each edit handler writes a
 * value, then reads it back so the control shows what was stored. Play time is kept as a frame
 * counter at 60 per second, split into hour, minute and second boxes guarded by a re-entry flag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FFXII_IZJS_Editor.Editor;

namespace FFXII_IZJS_Editor.UserControls
{
	public class GeneralCtrl : EditorControlBase
	{
		/// <summary>
		/// In-game time counter in frames at which the display saturates at "999:59:59".
		/// </summary>
		const int GAME_TIME_MAX = (1000*60*60) * 60;

		/// <summary>
		/// Sorted by integer Tag (18 to 30), which is passed as the bit index to
		/// Get/SetQuickeningEsperBit.
		/// </summary>
		List<CheckBox> m_EsperCheckBoxes;
		/// <summary>
		/// Sorted by Tag 0 to 8, the party slot index. By layout, 0 to 2 are fighting members, 3 is
		/// the companion and 4 to 8 are reserves.
		/// </summary>
		List<ComboBox> m_PartyComboBoxes;
		/// <summary>
		/// Set while code rewrites the time boxes itself, so EDT_GAME_TIME_TextChanged does not
		/// write those values back to GameTime and re-enter itself.
		/// </summary>
		bool SKIP_EDT_GAME_TIME_TextChanged;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		//----------------------------------------------------------------------

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.Windows.Forms.Label label5;
			System.Windows.Forms.Label label1;
			System.Windows.Forms.CheckBox checkBox13;
			System.Windows.Forms.CheckBox checkBox12;
			System.Windows.Forms.CheckBox checkBox11;
			System.Windows.Forms.CheckBox checkBox10;
			System.Windows.Forms.CheckBox checkBox9;
			System.Windows.Forms.CheckBox checkBox8;
			System.Windows.Forms.CheckBox checkBox7;
			System.Windows.Forms.CheckBox checkBox6;
			System.Windows.Forms.CheckBox checkBox5;
			System.Windows.Forms.CheckBox checkBox4;
			System.Windows.Forms.CheckBox checkBox3;
			System.Windows.Forms.CheckBox checkBox2;
			System.Windows.Forms.CheckBox checkBox1;
			System.Windows.Forms.ComboBox comboBox9;
			System.Windows.Forms.ComboBox comboBox8;
			System.Windows.Forms.ComboBox comboBox7;
			System.Windows.Forms.ComboBox comboBox6;
			System.Windows.Forms.ComboBox comboBox5;
			System.Windows.Forms.ComboBox comboBox4;
			System.Windows.Forms.ComboBox comboBox3;
			System.Windows.Forms.ComboBox comboBox2;
			System.Windows.Forms.ComboBox comboBox1;
			System.Windows.Forms.Label label4;
			System.Windows.Forms.Label label3;
			System.Windows.Forms.Label label2;
			System.Windows.Forms.Label label6;
			this.GRPBX_ESPERS = new System.Windows.Forms.GroupBox();
			this.GRPBX_PARTY = new System.Windows.Forms.GroupBox();
			this.CHK_SMART_EDITING = new System.Windows.Forms.CheckBox();
			this.GRPBX_INITIAL = new System.Windows.Forms.GroupBox();
			this.EDT_TIME_SECS = new System.Windows.Forms.TextBox();
			this.EDT_TIME_MINS = new System.Windows.Forms.TextBox();
			this.EDT_TIME_HOURS = new System.Windows.Forms.TextBox();
			this.BTN_TELEPORTS = new System.Windows.Forms.Button();
			this.BTN_GAMBITS = new System.Windows.Forms.Button();
			this.CHK_WEAK_MODE = new System.Windows.Forms.CheckBox();
			this.EDT_CLAN_POINTS = new System.Windows.Forms.TextBox();
			this.EDT_GIL = new System.Windows.Forms.TextBox();
			label5 = new System.Windows.Forms.Label();
			label1 = new System.Windows.Forms.Label();
			checkBox13 = new System.Windows.Forms.CheckBox();
			checkBox12 = new System.Windows.Forms.CheckBox();
			checkBox11 = new System.Windows.Forms.CheckBox();
			checkBox10 = new System.Windows.Forms.CheckBox();
			checkBox9 = new System.Windows.Forms.CheckBox();
			checkBox8 = new System.Windows.Forms.CheckBox();
			checkBox7 = new System.Windows.Forms.CheckBox();
			checkBox6 = new System.Windows.Forms.CheckBox();
			checkBox5 = new System.Windows.Forms.CheckBox();
			checkBox4 = new System.Windows.Forms.CheckBox();
			checkBox3 = new System.Windows.Forms.CheckBox();
			checkBox2 = new System.Windows.Forms.CheckBox();
			checkBox1 = new System.Windows.Forms.CheckBox();
			comboBox9 = new System.Windows.Forms.ComboBox();
			comboBox8 = new System.Windows.Forms.ComboBox();
			comboBox7 = new System.Windows.Forms.ComboBox();
			comboBox6 = new System.Windows.Forms.ComboBox();
			comboBox5 = new System.Windows.Forms.ComboBox();
			comboBox4 = new System.Windows.Forms.ComboBox();
			comboBox3 = new System.Windows.Forms.ComboBox();
			comboBox2 = new System.Windows.Forms.ComboBox();
			comboBox1 = new System.Windows.Forms.ComboBox();
			label4 = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			label2 = new System.Windows.Forms.Label();
			label6 = new System.Windows.Forms.Label();
			this.GRPBX_ESPERS.SuspendLayout();
			this.GRPBX_PARTY.SuspendLayout();
			this.GRPBX_INITIAL.SuspendLayout();
			this.SuspendLayout();
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Location = new System.Drawing.Point(7, 52);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(83, 14);
			label5.TabIndex = 0;
			label5.Text = "  公会点数:";
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(63, 24);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(27, 14);
			label1.TabIndex = 0;
			label1.Text = "金钱:";
			// 
			// checkBox13
			// 
			checkBox13.AutoSize = true;
			checkBox13.Location = new System.Drawing.Point(126, 141);
			checkBox13.Name = "checkBox13";
			checkBox13.Size = new System.Drawing.Size(62, 17);
			checkBox13.TabIndex = 12;
			checkBox13.Tag = "30";
			checkBox13.Text = "佐迪亚克";
			checkBox13.UseVisualStyleBackColor = true;
			checkBox13.Click += new System.EventHandler(this.EsperCheckBox_Click);
			// 
			// checkBox12
			// 
			checkBox12.AutoSize = true;
			checkBox12.Location = new System.Drawing.Point(126, 117);
			checkBox12.Name = "checkBox12";
			checkBox12.Size = new System.Drawing.Size(55, 17);
			checkBox12.TabIndex = 11;
			checkBox12.Tag = "29";
			checkBox12.Text = "阿鲁偍玛";
			checkBox12.UseVisualStyleBackColor = true;
			checkBox12.Click += new System.EventHandler(this.EsperCheckBox_Click);
			// 
			// checkBox11
			// 
			checkBox11.AutoSize = true;
			checkBox11.Location = new System.Drawing.Point(126, 93);
			checkBox11.Name = "checkBox11";
			checkBox11.Size = new System.Drawing.Size(61, 17);
			checkBox11.TabIndex = 10;
			checkBox11.Tag = "28";
			checkBox11.Text = "埃克斯狄斯";
			checkBox11.UseVisualStyleBackColor = true;
			checkBox11.Click += new System.EventHandler(this.EsperCheckBox_Click);
			// 
			// checkBox10
			// 
			checkBox10.AutoSize = true;
			checkBox10.Location = new System.Drawing.Point(126, 69);
			checkBox10.Name = "checkBox10";
			checkBox10.Size = new System.Drawing.Size(67, 17);
			checkBox10.TabIndex = 9;
			checkBox10.Tag = "27";
			checkBox10.Text = "扎罗姆斯";
			checkBox10.UseVisualStyleBackColor = true;
			checkBox10.Click += new System.EventHandler(this.EsperCheckBox_Click);
			// 
			// checkBox9
			// 
			checkBox9.AutoSize = true;
			checkBox9.Location = new System.Drawing.Point(126, 45);
			checkBox9.Name = "checkBox9";
			checkBox9.Size = new System.Drawing.Size(56, 17);
			checkBox9.TabIndex = 8;
			checkBox9.Tag = "26";
			checkBox9.Text = "卡奥斯";
			checkBox9.UseVisualStyleBackColor = true;
			checkBox9.Click += new System.EventHandler(this.EsperCheckBox_Click);
			// 
			// checkBox8
			// 
			checkBox8.AutoSize = true;
			checkBox8.Location = new System.Drawing.Point(126, 21);
			checkBox8.Name = "checkBox8";
			checkBox8.Size = new System.Drawing.Size(78, 17);
			checkBox8.TabIndex = 7;
			checkBox8.Tag = "25";
			checkBox8.Text = "修米哈萨";
			checkBox8.UseVisualStyleBackColor = true;
			checkBox8.Click += new System.EventHandler(this.EsperCheckBox_Click);
			// 
			// checkBox7
			// 
			checkBox7.AutoSize = true;
			checkBox7.Location = new System.Drawing.Point(8, 165);
			checkBox7.Name = "checkBox7";
			checkBox7.Size = new System.Drawing.Size(56, 17);
			checkBox7.TabIndex = 6;
			checkBox7.Tag = "24";
			checkBox7.Text = "扎鲁埃拉";
			checkBox7.UseVisualStyleBackColor = true;
			checkBox7.Click += new System.EventHandler(this.EsperCheckBox_Click);
			// 
			// checkBox6
			// 
			checkBox6.AutoSize = true;
			checkBox6.Location = new System.Drawing.Point(8, 141);
			checkBox6.Name = "checkBox6";
			checkBox6.Size = new System.Drawing.Size(57, 17);
			checkBox6.TabIndex = 5;
			checkBox6.Tag = "23";
			checkBox6.Text = "珐姆弗里特";
			checkBox6.UseVisualStyleBackColor = true;
			checkBox6.Click += new System.EventHandler(this.EsperCheckBox_Click);
			// 
			// checkBox5
			// 
			checkBox5.AutoSize = true;
			checkBox5.Location = new System.Drawing.Point(8, 117);
			checkBox5.Name = "checkBox5";
			checkBox5.Size = new System.Drawing.Size(79, 17);
			checkBox5.TabIndex = 4;
			checkBox5.Tag = "22";
			checkBox5.Text = "修克莱因";
			checkBox5.UseVisualStyleBackColor = true;
			checkBox5.Click += new System.EventHandler(this.EsperCheckBox_Click);
			// 
			// checkBox4
			// 
			checkBox4.AutoSize = true;
			checkBox4.Location = new System.Drawing.Point(8, 93);
			checkBox4.Name = "checkBox4";
			checkBox4.Size = new System.Drawing.Size(67, 17);
			checkBox4.TabIndex = 3;
			checkBox4.Tag = "21";
			checkBox4.Text = "哈修马利姆";
			checkBox4.UseVisualStyleBackColor = true;
			checkBox4.Click += new System.EventHandler(this.EsperCheckBox_Click);
			// 
			// checkBox3
			// 
			checkBox3.AutoSize = true;
			checkBox3.Location = new System.Drawing.Point(8, 69);
			checkBox3.Name = "checkBox3";
			checkBox3.Size = new System.Drawing.Size(90, 17);
			checkBox3.TabIndex = 2;
			checkBox3.Tag = "20";
			checkBox3.Text = "亚德拉梅利克";
			checkBox3.UseVisualStyleBackColor = true;
			checkBox3.Click += new System.EventHandler(this.EsperCheckBox_Click);
			// 
			// checkBox2
			// 
			checkBox2.AutoSize = true;
			checkBox2.Location = new System.Drawing.Point(8, 45);
			checkBox2.Name = "checkBox2";
			checkBox2.Size = new System.Drawing.Size(61, 17);
			checkBox2.TabIndex = 1;
			checkBox2.Tag = "19";
			checkBox2.Text = "玛偍乌斯";
			checkBox2.UseVisualStyleBackColor = true;
			checkBox2.Click += new System.EventHandler(this.EsperCheckBox_Click);
			// 
			// checkBox1
			// 
			checkBox1.AutoSize = true;
			checkBox1.Location = new System.Drawing.Point(8, 21);
			checkBox1.Name = "checkBox1";
			checkBox1.Size = new System.Drawing.Size(54, 17);
			checkBox1.TabIndex = 0;
			checkBox1.Tag = "18";
			checkBox1.Text = "贝利亚斯";
			checkBox1.UseVisualStyleBackColor = true;
			checkBox1.Click += new System.EventHandler(this.EsperCheckBox_Click);
			// 
			// comboBox9
			// 
			comboBox9.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboBox9.FormattingEnabled = true;
			comboBox9.Location = new System.Drawing.Point(35, 309);
			comboBox9.Name = "comboBox9";
			comboBox9.Size = new System.Drawing.Size(200, 22);
			comboBox9.TabIndex = 9;
			comboBox9.Tag = "8";
			comboBox9.SelectionChangeCommitted += new System.EventHandler(this.PartyComboBox_SelectionChangeCommitted);
			// 
			// comboBox8
			// 
			comboBox8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboBox8.FormattingEnabled = true;
			comboBox8.Location = new System.Drawing.Point(35, 281);
			comboBox8.Name = "comboBox8";
			comboBox8.Size = new System.Drawing.Size(200, 22);
			comboBox8.TabIndex = 8;
			comboBox8.Tag = "7";
			comboBox8.SelectionChangeCommitted += new System.EventHandler(this.PartyComboBox_SelectionChangeCommitted);
			// 
			// comboBox7
			// 
			comboBox7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboBox7.FormattingEnabled = true;
			comboBox7.Location = new System.Drawing.Point(35, 253);
			comboBox7.Name = "comboBox7";
			comboBox7.Size = new System.Drawing.Size(200, 22);
			comboBox7.TabIndex = 7;
			comboBox7.Tag = "6";
			comboBox7.SelectionChangeCommitted += new System.EventHandler(this.PartyComboBox_SelectionChangeCommitted);
			// 
			// comboBox6
			// 
			comboBox6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboBox6.FormattingEnabled = true;
			comboBox6.Location = new System.Drawing.Point(35, 225);
			comboBox6.Name = "comboBox6";
			comboBox6.Size = new System.Drawing.Size(200, 22);
			comboBox6.TabIndex = 6;
			comboBox6.Tag = "5";
			comboBox6.SelectionChangeCommitted += new System.EventHandler(this.PartyComboBox_SelectionChangeCommitted);
			// 
			// comboBox5
			// 
			comboBox5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboBox5.FormattingEnabled = true;
			comboBox5.Location = new System.Drawing.Point(35, 197);
			comboBox5.Name = "comboBox5";
			comboBox5.Size = new System.Drawing.Size(200, 22);
			comboBox5.TabIndex = 5;
			comboBox5.Tag = "4";
			comboBox5.SelectionChangeCommitted += new System.EventHandler(this.PartyComboBox_SelectionChangeCommitted);
			// 
			// comboBox4
			// 
			comboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboBox4.FormattingEnabled = true;
			comboBox4.Location = new System.Drawing.Point(7, 147);
			comboBox4.Name = "comboBox4";
			comboBox4.Size = new System.Drawing.Size(200, 22);
			comboBox4.TabIndex = 4;
			comboBox4.Tag = "3";
			comboBox4.SelectionChangeCommitted += new System.EventHandler(this.PartyComboBox_SelectionChangeCommitted);
			// 
			// comboBox3
			// 
			comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboBox3.FormattingEnabled = true;
			comboBox3.Location = new System.Drawing.Point(7, 97);
			comboBox3.Name = "comboBox3";
			comboBox3.Size = new System.Drawing.Size(200, 22);
			comboBox3.TabIndex = 3;
			comboBox3.Tag = "2";
			comboBox3.SelectionChangeCommitted += new System.EventHandler(this.PartyComboBox_SelectionChangeCommitted);
			// 
			// comboBox2
			// 
			comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboBox2.FormattingEnabled = true;
			comboBox2.Location = new System.Drawing.Point(7, 69);
			comboBox2.Name = "comboBox2";
			comboBox2.Size = new System.Drawing.Size(200, 22);
			comboBox2.TabIndex = 2;
			comboBox2.Tag = "1";
			comboBox2.SelectionChangeCommitted += new System.EventHandler(this.PartyComboBox_SelectionChangeCommitted);
			// 
			// comboBox1
			// 
			comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboBox1.FormattingEnabled = true;
			comboBox1.Location = new System.Drawing.Point(7, 41);
			comboBox1.Name = "comboBox1";
			comboBox1.Size = new System.Drawing.Size(200, 22);
			comboBox1.TabIndex = 1;
			comboBox1.Tag = "0";
			comboBox1.SelectionChangeCommitted += new System.EventHandler(this.PartyComboBox_SelectionChangeCommitted);
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(7, 180);
			label4.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(125, 14);
			label4.TabIndex = 0;
			label4.Text = "后备人员:";
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(7, 130);
			label3.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(49, 14);
			label3.TabIndex = 0;
			label3.Text = "同伴:";
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(7, 24);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(111, 14);
			label2.TabIndex = 0;
			label2.Text = "战斗人员:";
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.Location = new System.Drawing.Point(9, 80);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(81, 14);
			label6.TabIndex = 0;
			label6.Text = "        游戏时间:";
			// 
			// GRPBX_ESPERS
			// 
			this.GRPBX_ESPERS.Controls.Add(checkBox13);
			this.GRPBX_ESPERS.Controls.Add(checkBox12);
			this.GRPBX_ESPERS.Controls.Add(checkBox11);
			this.GRPBX_ESPERS.Controls.Add(checkBox10);
			this.GRPBX_ESPERS.Controls.Add(checkBox9);
			this.GRPBX_ESPERS.Controls.Add(checkBox8);
			this.GRPBX_ESPERS.Controls.Add(checkBox7);
			this.GRPBX_ESPERS.Controls.Add(checkBox6);
			this.GRPBX_ESPERS.Controls.Add(checkBox5);
			this.GRPBX_ESPERS.Controls.Add(checkBox4);
			this.GRPBX_ESPERS.Controls.Add(checkBox3);
			this.GRPBX_ESPERS.Controls.Add(checkBox2);
			this.GRPBX_ESPERS.Controls.Add(checkBox1);
			this.GRPBX_ESPERS.Location = new System.Drawing.Point(3, 223);
			this.GRPBX_ESPERS.Name = "GRPBX_ESPERS";
			this.GRPBX_ESPERS.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.GRPBX_ESPERS.Size = new System.Drawing.Size(230, 189);
			this.GRPBX_ESPERS.TabIndex = 1;
			this.GRPBX_ESPERS.TabStop = false;
			this.GRPBX_ESPERS.Text = "启用召唤兽";
			// 
			// GRPBX_PARTY
			// 
			this.GRPBX_PARTY.Controls.Add(this.CHK_SMART_EDITING);
			this.GRPBX_PARTY.Controls.Add(comboBox9);
			this.GRPBX_PARTY.Controls.Add(comboBox8);
			this.GRPBX_PARTY.Controls.Add(comboBox7);
			this.GRPBX_PARTY.Controls.Add(comboBox6);
			this.GRPBX_PARTY.Controls.Add(comboBox5);
			this.GRPBX_PARTY.Controls.Add(comboBox4);
			this.GRPBX_PARTY.Controls.Add(comboBox3);
			this.GRPBX_PARTY.Controls.Add(comboBox2);
			this.GRPBX_PARTY.Controls.Add(comboBox1);
			this.GRPBX_PARTY.Controls.Add(label4);
			this.GRPBX_PARTY.Controls.Add(label3);
			this.GRPBX_PARTY.Controls.Add(label2);
			this.GRPBX_PARTY.Location = new System.Drawing.Point(239, 3);
			this.GRPBX_PARTY.Name = "GRPBX_PARTY";
			this.GRPBX_PARTY.Size = new System.Drawing.Size(243, 409);
			this.GRPBX_PARTY.TabIndex = 2;
			this.GRPBX_PARTY.TabStop = false;
			this.GRPBX_PARTY.Text = "队伍";
			// 
			// CHK_SMART_EDITING
			// 
			this.CHK_SMART_EDITING.AutoSize = true;
			this.CHK_SMART_EDITING.Checked = true;
			this.CHK_SMART_EDITING.CheckState = System.Windows.Forms.CheckState.Checked;
			this.CHK_SMART_EDITING.Location = new System.Drawing.Point(7, 347);
			this.CHK_SMART_EDITING.Margin = new System.Windows.Forms.Padding(3, 13, 3, 3);
			this.CHK_SMART_EDITING.Name = "CHK_SMART_EDITING";
			this.CHK_SMART_EDITING.Size = new System.Drawing.Size(101, 17);
			this.CHK_SMART_EDITING.TabIndex = 10;
			this.CHK_SMART_EDITING.Text = "智能修改模式";
			this.CHK_SMART_EDITING.UseVisualStyleBackColor = true;
			// 
			// GRPBX_INITIAL
			// 
			this.GRPBX_INITIAL.Controls.Add(this.EDT_TIME_SECS);
			this.GRPBX_INITIAL.Controls.Add(this.EDT_TIME_MINS);
			this.GRPBX_INITIAL.Controls.Add(this.EDT_TIME_HOURS);
			this.GRPBX_INITIAL.Controls.Add(this.BTN_TELEPORTS);
			this.GRPBX_INITIAL.Controls.Add(this.BTN_GAMBITS);
			this.GRPBX_INITIAL.Controls.Add(this.CHK_WEAK_MODE);
			this.GRPBX_INITIAL.Controls.Add(this.EDT_CLAN_POINTS);
			this.GRPBX_INITIAL.Controls.Add(this.EDT_GIL);
			this.GRPBX_INITIAL.Controls.Add(label6);
			this.GRPBX_INITIAL.Controls.Add(label5);
			this.GRPBX_INITIAL.Controls.Add(label1);
			this.GRPBX_INITIAL.Location = new System.Drawing.Point(3, 3);
			this.GRPBX_INITIAL.Name = "GRPBX_INITIAL";
			this.GRPBX_INITIAL.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.GRPBX_INITIAL.Size = new System.Drawing.Size(230, 214);
			this.GRPBX_INITIAL.TabIndex = 0;
			this.GRPBX_INITIAL.TabStop = false;
			this.GRPBX_INITIAL.Text = "杂项";
			// 
			// EDT_TIME_SECS
			// 
			this.EDT_TIME_SECS.Location = new System.Drawing.Point(166, 77);
			this.EDT_TIME_SECS.MaxLength = 2;
			this.EDT_TIME_SECS.Name = "EDT_TIME_SECS";
			this.EDT_TIME_SECS.Size = new System.Drawing.Size(26, 22);
			this.EDT_TIME_SECS.TabIndex = 5;
			this.EDT_TIME_SECS.Text = "00";
			this.EDT_TIME_SECS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.EDT_TIME_SECS.TextChanged += new System.EventHandler(this.EDT_GAME_TIME_TextChanged);
			this.EDT_TIME_SECS.Leave += new System.EventHandler(this.EDT_TIME_MINS_SECS_Leave);
			// 
			// EDT_TIME_MINS
			// 
			this.EDT_TIME_MINS.Location = new System.Drawing.Point(134, 77);
			this.EDT_TIME_MINS.MaxLength = 2;
			this.EDT_TIME_MINS.Name = "EDT_TIME_MINS";
			this.EDT_TIME_MINS.Size = new System.Drawing.Size(26, 22);
			this.EDT_TIME_MINS.TabIndex = 4;
			this.EDT_TIME_MINS.Text = "00";
			this.EDT_TIME_MINS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.EDT_TIME_MINS.TextChanged += new System.EventHandler(this.EDT_GAME_TIME_TextChanged);
			this.EDT_TIME_MINS.Leave += new System.EventHandler(this.EDT_TIME_MINS_SECS_Leave);
			// 
			// EDT_TIME_HOURS
			// 
			this.EDT_TIME_HOURS.Location = new System.Drawing.Point(96, 77);
			this.EDT_TIME_HOURS.MaxLength = 3;
			this.EDT_TIME_HOURS.Name = "EDT_TIME_HOURS";
			this.EDT_TIME_HOURS.Size = new System.Drawing.Size(32, 22);
			this.EDT_TIME_HOURS.TabIndex = 3;
			this.EDT_TIME_HOURS.Text = "0";
			this.EDT_TIME_HOURS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.EDT_TIME_HOURS.TextChanged += new System.EventHandler(this.EDT_GAME_TIME_TextChanged);
			// 
			// BTN_TELEPORTS
			// 
			this.BTN_TELEPORTS.Location = new System.Drawing.Point(35, 172);
			this.BTN_TELEPORTS.Name = "BTN_TELEPORTS";
			this.BTN_TELEPORTS.Size = new System.Drawing.Size(160, 25);
			this.BTN_TELEPORTS.TabIndex = 8;
			this.BTN_TELEPORTS.Text = "启用所有传送门";
			this.BTN_TELEPORTS.UseVisualStyleBackColor = true;
			this.BTN_TELEPORTS.Click += new System.EventHandler(this.BTN_TELEPORTS_Click);
			// 
			// BTN_GAMBITS
			// 
			this.BTN_GAMBITS.Location = new System.Drawing.Point(35, 141);
			this.BTN_GAMBITS.Name = "BTN_GAMBITS";
			this.BTN_GAMBITS.Size = new System.Drawing.Size(160, 25);
			this.BTN_GAMBITS.TabIndex = 7;
			this.BTN_GAMBITS.Text = "启用所有战术指令";
			this.BTN_GAMBITS.UseVisualStyleBackColor = true;
			this.BTN_GAMBITS.Click += new System.EventHandler(this.BTN_GAMBITS_Click);
			// 
			// CHK_WEAK_MODE
			// 
			this.CHK_WEAK_MODE.AutoSize = true;
			this.CHK_WEAK_MODE.Location = new System.Drawing.Point(37, 115);
			this.CHK_WEAK_MODE.Margin = new System.Windows.Forms.Padding(3, 13, 3, 5);
			this.CHK_WEAK_MODE.Name = "CHK_WEAK_MODE";
			this.CHK_WEAK_MODE.Size = new System.Drawing.Size(158, 18);
			this.CHK_WEAK_MODE.TabIndex = 6;
			this.CHK_WEAK_MODE.Text = "虚弱模式 (无经验值)";
			this.CHK_WEAK_MODE.UseVisualStyleBackColor = true;
			this.CHK_WEAK_MODE.Click += new System.EventHandler(this.CHK_WEAK_MODE_Click);
			// 
			// EDT_CLAN_POINTS
			// 
			this.EDT_CLAN_POINTS.Location = new System.Drawing.Point(96, 49);
			this.EDT_CLAN_POINTS.MaxLength = 8;
			this.EDT_CLAN_POINTS.Name = "EDT_CLAN_POINTS";
			this.EDT_CLAN_POINTS.Size = new System.Drawing.Size(96, 22);
			this.EDT_CLAN_POINTS.TabIndex = 2;
			this.EDT_CLAN_POINTS.Text = "0";
			this.EDT_CLAN_POINTS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.EDT_CLAN_POINTS.Leave += new System.EventHandler(this.EDT_CLAN_POINTS_Leave);
			// 
			// EDT_GIL
			// 
			this.EDT_GIL.Location = new System.Drawing.Point(96, 21);
			this.EDT_GIL.MaxLength = 8;
			this.EDT_GIL.Name = "EDT_GIL";
			this.EDT_GIL.Size = new System.Drawing.Size(96, 22);
			this.EDT_GIL.TabIndex = 1;
			this.EDT_GIL.Text = "0";
			this.EDT_GIL.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.EDT_GIL.Leave += new System.EventHandler(this.EDT_GIL_Leave);
			// 
			// GeneralCtrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.GRPBX_PARTY);
			this.Controls.Add(this.GRPBX_ESPERS);
			this.Controls.Add(this.GRPBX_INITIAL);
			this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.Name = "GeneralCtrl";
			this.Size = new System.Drawing.Size(485, 415);
			this.GRPBX_ESPERS.ResumeLayout(false);
			this.GRPBX_ESPERS.PerformLayout();
			this.GRPBX_PARTY.ResumeLayout(false);
			this.GRPBX_PARTY.PerformLayout();
			this.GRPBX_INITIAL.ResumeLayout(false);
			this.GRPBX_INITIAL.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.ComponentModel.IContainer components;
		private Button BTN_TELEPORTS;
		private Button BTN_GAMBITS;
		private CheckBox CHK_WEAK_MODE;
		private TextBox EDT_GIL;
		private TextBox EDT_CLAN_POINTS;
		private GroupBox GRPBX_INITIAL;
		private GroupBox GRPBX_ESPERS;
		private GroupBox GRPBX_PARTY;
		private CheckBox CHK_SMART_EDITING;
		private TextBox EDT_TIME_SECS;
		private TextBox EDT_TIME_MINS;
		private TextBox EDT_TIME_HOURS;

		#endregion

		//----------------------------------------------------------------------

		public GeneralCtrl()
		{
			// Initialize must follow InitializeComponent because it reads the Tags and controls
			// created there.
			InitializeComponent();
			Initialize();
		}

		//----------------------------------------------------------------------

		protected override void Initialize()
		{
			m_EsperCheckBoxes = new List<CheckBox>();

			foreach (Control ctrl in GRPBX_ESPERS.Controls)
			{
				if (ctrl is CheckBox)
				{
					// The designer stores Tags as strings such as "18". Every later (int)Tag cast
					// depends on this conversion.
					ctrl.Tag = Convert.ToInt32(ctrl.Tag);
					m_EsperCheckBoxes.Add((CheckBox)ctrl);
				}
			}

			// Sorting makes list order equal index order, whatever order the controls were added
			// in.
			m_EsperCheckBoxes.Sort((CheckBox cb1, CheckBox cb2) => {
				return ((int)cb1.Tag).CompareTo((int)cb2.Tag);
			});

			//------------------------------------------------------------------

			m_PartyComboBoxes = new List<ComboBox>();

			{
				// A copy, so inserting the placeholder does not change the shared
				// CharacterInfoList.
				List<CharacterInfo> charlist = new List<CharacterInfo>(CharacterInfo.CharacterInfoList);

				// Item 0 is the "empty slot" choice: ID None, shown as " -".
				CharacterInfo noneChar = new CharacterInfo();
				noneChar.ID = CharacterID.None;
				noneChar.Name = " -";
				charlist.Insert(0, noneChar);

				foreach (Control ctrl in GRPBX_PARTY.Controls) {
					ComboBox comboBox;

					if (ctrl is ComboBox) {
						ctrl.Tag = Convert.ToInt32(ctrl.Tag);
						comboBox = (ComboBox)ctrl;

						comboBox.ValueMember   = "ID";
						comboBox.DisplayMember = "Name";
						comboBox.DataSource    = charlist;

						// All boxes bind the same list. A separate BindingContext per box keeps
						// one box's selection from moving all the others.
						comboBox.BindingContext = new BindingContext();

						m_PartyComboBoxes.Add(comboBox);
					}
				}

				m_PartyComboBoxes.Sort((ComboBox cb1, ComboBox cb2) => {
					return ((int)cb1.Tag).CompareTo((int)cb2.Tag);
				});
			}
		}

		//----------------------------------------------------------------------

		public override void RefreshData()
		{
			if (Editor == null) return;

			// A focused box is left alone so typing is not overwritten. The value is committed on
			// Leave instead.
			if (! EDT_GIL.Focused) {
				EDT_GIL.Text = Editor.Miscellaneous.Gil.ToString();
			}

			if (! EDT_CLAN_POINTS.Focused) {
				EDT_CLAN_POINTS.Text = Editor.Miscellaneous.ClanPoints.ToString();
			}

			CHK_WEAK_MODE.Checked = Editor.Miscellaneous.WeakMode;

			foreach (CheckBox checkBox in m_EsperCheckBoxes) {
				checkBox.Checked = Editor.Miscellaneous.GetQuickeningEsperBit((int)checkBox.Tag);
			}

			foreach (ComboBox comboBox in m_PartyComboBoxes) {
				if (! comboBox.Focused) {
					// The value is cast to CharacterID so it matches the type of the bound ID
					// values.
					comboBox.SelectedValue = (CharacterID)Editor.Miscellaneous.GetCharacterIdAtSlot((int)comboBox.Tag);
				}
			}

			// Passing true keeps the user's in-progress text in a focused time box.
			RefreshGameTimeUI(/*skipFocusedControls:*/ true);
		}

		//----------------------------------------------------------------------

		public override void OnFormDeactivate()
		{
			Control focusedControl = this.ActiveControl;

			// Moving focus away and back makes the focused text box raise Leave, which commits its
			// pending edit before the form deactivates.
			if (focusedControl is TextBox) {
				this.ActiveControl = GRPBX_INITIAL;
				this.ActiveControl = focusedControl;
			}
		}

		//----------------------------------------------------------------------

		void EDT_GIL_Leave(object sender, System.EventArgs e)
		{
			if (Editor == null) return;

			// Reading Gil back shows what the setter actually kept, not the raw text.
			Editor.Miscellaneous.Gil = SAFE_StringToInt(EDT_GIL.Text);
			EDT_GIL.Text = Editor.Miscellaneous.Gil.ToString();
		}

		//----------------------------------------------------------------------

		void EDT_CLAN_POINTS_Leave(object sender, System.EventArgs e)
		{
			if (Editor == null) return;

			Editor.Miscellaneous.ClanPoints = SAFE_StringToInt(EDT_CLAN_POINTS.Text);
			EDT_CLAN_POINTS.Text = Editor.Miscellaneous.ClanPoints.ToString();
		}

		//----------------------------------------------------------------------

		void CHK_WEAK_MODE_Click(object sender, System.EventArgs e)
		{
			if (Editor == null) return;

			Editor.Miscellaneous.WeakMode = CHK_WEAK_MODE.Checked;
			CHK_WEAK_MODE.Checked = Editor.Miscellaneous.WeakMode;
		}

		//----------------------------------------------------------------------

		void EsperCheckBox_Click(object sender, System.EventArgs e)
		{
			if ((Editor == null)  ||  (sender == null)  ||  !(sender is CheckBox)) {
				return;
			}

			CheckBox checkBox = (CheckBox)sender;
			if (checkBox.Parent != GRPBX_ESPERS) return;

			// The Tag is the bit index, 18 to 30. Reading the bit back makes the box match the
			// stored state.
			Editor.Miscellaneous.SetQuickeningEsperBit((int)checkBox.Tag, checkBox.Checked);
			checkBox.Checked = Editor.Miscellaneous.GetQuickeningEsperBit((int)checkBox.Tag);
		}

		//----------------------------------------------------------------------

		void PartyComboBox_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			if ((Editor == null)  ||  (sender == null)  ||  !(sender is ComboBox)) {
				return;
			}

			ComboBox comboBox = (ComboBox)sender;
			if (comboBox.Parent != GRPBX_PARTY) return;

			// The boxed CharacterID unboxes to int. All boxes are then reloaded, not just the
			// sender, so every slot the call changed is shown.
			Editor.Miscellaneous.SetCharacterIdAtSlot((int)comboBox.Tag, (int)comboBox.SelectedValue, CHK_SMART_EDITING.Checked);

			foreach (ComboBox comboBoxWork in m_PartyComboBoxes)
			{
				comboBoxWork.SelectedValue = (CharacterID)Editor.Miscellaneous.GetCharacterIdAtSlot((int)comboBoxWork.Tag);
			}
		}

		//----------------------------------------------------------------------

		void BTN_GAMBITS_Click(object sender, System.EventArgs e)
		{
			if (this.Editor == null) return;

			// Order matters: Acquire reads the list, ActivateAll changes it in memory, and
			// ApplyChanges writes it back.
			GambitList gambitList = new GambitList(this.Editor);
			gambitList.Acquire(); // 如何なる場合もエラーしない前提
			gambitList.ActivateAll();
			gambitList.ApplyChanges(); // 如何なる場合もエラーしない前提
		}

		//----------------------------------------------------------------------

		void BTN_TELEPORTS_Click(object sender, System.EventArgs e)
		{
			if (this.Editor == null) return;

			Editor.Miscellaneous.ActivateAllTeleports();
		}

		//----------------------------------------------------------------------

		private void RefreshGameTimeUI(bool skipFocusedControls)
		{
			// Example: 223,380 frames / 60 = 3,723 s, which gives 3 s, then 62 min giving 2 min,
			// then 1 h, so the display is 1:02:03.
			int frameCounter = Editor.Miscellaneous.GameTime;
			int hours, minutes, seconds;

			// At 216,000,000 frames (1000 hours) or more, the three-digit hour box cannot hold the
			// value, so the display is pinned.
			if (frameCounter >= GAME_TIME_MAX) {
				hours   = 999;
				minutes = 59;
				seconds = 59;
			} else if (frameCounter >= 0) {
				frameCounter /= 60;
				seconds = frameCounter % 60;

				frameCounter /= 60;
				minutes = frameCounter % 60;

				frameCounter /= 60;
				hours = frameCounter;
			} else {
				// A negative counter is shown as zero.
				hours   = 0;
				minutes = 0;
				seconds = 0;
			}

			// Stops the text assignments below from re-entering EDT_GAME_TIME_TextChanged.
			this.SKIP_EDT_GAME_TIME_TextChanged = true;

			if (skipFocusedControls) {
				if (! EDT_TIME_HOURS.Focused) {
					EDT_TIME_HOURS.Text = hours.ToString();
				}

				if (! EDT_TIME_MINS.Focused) {
					EDT_TIME_MINS.Text = minutes.ToString("D2");
				}

				if (! EDT_TIME_SECS.Focused) {
					EDT_TIME_SECS.Text = seconds.ToString("D2");
				}
			} else {
				EDT_TIME_HOURS.Text = hours.ToString();
				// When called while typing, the focused box gets no zero padding, so "5" is not
				// turned into "05" mid-entry. Padding is added on Leave.
				EDT_TIME_MINS. Text = minutes.ToString(EDT_TIME_MINS.Focused ? "D" : "D2");
				EDT_TIME_SECS. Text = seconds.ToString(EDT_TIME_SECS.Focused ? "D" : "D2");
			}

			this.SKIP_EDT_GAME_TIME_TextChanged = false;
		}

		//----------------------------------------------------------------------

		private void EDT_GAME_TIME_TextChanged(object sender, System.EventArgs e)
		{
			if ((SKIP_EDT_GAME_TIME_TextChanged)  ||  (Editor == null)) return;

			// The stored time is split into parts, and only the part whose box raised the event is
			// replaced. Text that fails to parse, such as an empty box, leaves that part
			// unchanged.
			int frameCounter = Editor.Miscellaneous.GameTime;
			int d, hours, minutes, seconds;

			d = frameCounter / 60;
			seconds = d % 60;

			d = d / 60;
			minutes = d % 60;

			d = d / 60;
			hours = d;

			if ((sender == EDT_TIME_HOURS)  &&  (int.TryParse(EDT_TIME_HOURS.Text, out d))) {
				if (d < 0) {
					d = 0;
				} else if (d > 999) {
					d = 999;
				}

				hours = d;
			} else if ((sender == EDT_TIME_MINS)  &&  (int.TryParse(EDT_TIME_MINS.Text, out d))) {
				if (d < 0) {
					d = 0;
				} else if (d > 59) {
					d = 59;
				}

				minutes = d;
			} else if ((sender == EDT_TIME_SECS)  &&  (int.TryParse(EDT_TIME_SECS.Text, out d))) {
				if (d < 0) {
					d = 0;
				} else if (d > 59) {
					d = 59;
				}

				seconds = d;
			}

			// Example: 999:59:59 gives ((999*60+59)*60+59)*60 = 215,999,940 frames, just under
			// GAME_TIME_MAX, so the result fits an int. Frames within the current second are lost
			// because the value is rebuilt from whole seconds.
			d = (((hours * 60) + minutes) * 60 + seconds) * 60;

			Editor.Miscellaneous.GameTime = d;
			// Passing false rewrites all three boxes so clamped values such as 75 becoming 59
			// appear at once.
			RefreshGameTimeUI(/*skipFocusedControls:*/ false);
		}

		//----------------------------------------------------------------------

		private void EDT_TIME_MINS_SECS_Leave(object sender, System.EventArgs e)
		{
			if ((sender == EDT_TIME_MINS)  ||  (sender == EDT_TIME_SECS)) {
				TextBox textBox = (TextBox)sender;

				if (textBox.Text.Length == 1) { // "#"を"0#"の体裁にする
					// Padding only changes the format, not the value, so the handler is suppressed
					// to avoid a write-back.
					this.SKIP_EDT_GAME_TIME_TextChanged = true;
					textBox.Text = '0' + textBox.Text;
					this.SKIP_EDT_GAME_TIME_TextChanged = false;
				}
			}
		}

		//----------------------------------------------------------------------
	}
}
