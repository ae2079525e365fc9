namespace FFXII_IZJS_Editor.UserControls {
    partial class BackgroundCtrl {
        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.LNK_GOTO_NEXT_EDITOR = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // LNK_GOTO_NEXT_EDITOR
            // 
            this.LNK_GOTO_NEXT_EDITOR.ActiveLinkColor = System.Drawing.Color.Crimson;
            this.LNK_GOTO_NEXT_EDITOR.AutoSize = true;
            this.LNK_GOTO_NEXT_EDITOR.BackColor = System.Drawing.Color.Transparent;
            this.LNK_GOTO_NEXT_EDITOR.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
            this.LNK_GOTO_NEXT_EDITOR.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.LNK_GOTO_NEXT_EDITOR.LinkColor = System.Drawing.Color.RoyalBlue;
            this.LNK_GOTO_NEXT_EDITOR.Location = new System.Drawing.Point(12, 16);
            this.LNK_GOTO_NEXT_EDITOR.Margin = new System.Windows.Forms.Padding(12, 16, 0, 0);
            this.LNK_GOTO_NEXT_EDITOR.Name = "LNK_GOTO_NEXT_EDITOR";
            this.LNK_GOTO_NEXT_EDITOR.Size = new System.Drawing.Size(120, 14);
            this.LNK_GOTO_NEXT_EDITOR.TabIndex = 0;
            this.LNK_GOTO_NEXT_EDITOR.TabStop = true;
            this.LNK_GOTO_NEXT_EDITOR.Text = "转到下个修改位置";
            this.LNK_GOTO_NEXT_EDITOR.VisitedLinkColor = System.Drawing.Color.RoyalBlue;
            // 
            // BackgroundCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::FFXII_IZJS_Editor.Properties.Resources.IMG_FFXII_IZJS_BG;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.LNK_GOTO_NEXT_EDITOR);
            this.Font = new System.Drawing.Font("Verdana", 9F);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "BackgroundCtrl";
            this.Size = new System.Drawing.Size(495, 425);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.LinkLabel LNK_GOTO_NEXT_EDITOR;
    }
}
