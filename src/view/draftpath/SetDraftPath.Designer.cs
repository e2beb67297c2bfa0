namespace jianyingHelper.view.draftpath
{
    partial class SetDraftPath
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txt_draftpath = new CCWin.SkinControl.SkinTextBox();
            this.btn_select = new CCWin.SkinControl.SkinButton();
            this.btn_save = new CCWin.SkinControl.SkinButton();
            this.SuspendLayout();
            // 
            // txt_draftpath
            // 
            this.txt_draftpath.BackColor = System.Drawing.Color.Transparent;
            this.txt_draftpath.Location = new System.Drawing.Point(28, 48);
            this.txt_draftpath.Name = "txt_draftpath";
            this.txt_draftpath.Padding = new System.Windows.Forms.Padding(5);
            this.txt_draftpath.Size = new System.Drawing.Size(400, 28);
            this.txt_draftpath.SkinTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_draftpath.SkinTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_draftpath.SkinTxt.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.txt_draftpath.SkinTxt.Name = "BaseText";
            this.txt_draftpath.SkinTxt.TabIndex = 0;
            this.txt_draftpath.TabIndex = 0;
            // 
            // btn_select
            // 
            this.btn_select.BackColor = System.Drawing.Color.Transparent;
            this.btn_select.Location = new System.Drawing.Point(440, 46);
            this.btn_select.Name = "btn_select";
            this.btn_select.Size = new System.Drawing.Size(100, 32);
            this.btn_select.TabIndex = 1;
            this.btn_select.Text = "选择文件夹";
            this.btn_select.UseVisualStyleBackColor = false;
            this.btn_select.Click += new System.EventHandler(this.btn_select_Click);
            // 
            // btn_save
            // 
            this.btn_save.BackColor = System.Drawing.Color.Transparent;
            this.btn_save.Location = new System.Drawing.Point(230, 96);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(100, 32);
            this.btn_save.TabIndex = 2;
            this.btn_save.Text = "保存";
            this.btn_save.UseVisualStyleBackColor = false;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // SetDraftPath
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(568, 148);
            this.Controls.Add(this.btn_save);
            this.Controls.Add(this.btn_select);
            this.Controls.Add(this.txt_draftpath);
            this.Name = "SetDraftPath";
            this.Text = "配置草稿路径";
            this.ResumeLayout(false);
        }

        #endregion
        private CCWin.SkinControl.SkinTextBox txt_draftpath;
        private CCWin.SkinControl.SkinButton btn_select;
        private CCWin.SkinControl.SkinButton btn_save;
    }
}
