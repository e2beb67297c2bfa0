namespace jianyingHelper
{
    partial class Index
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Index));
            this.skinButton1 = new CCWin.SkinControl.SkinButton();
            this.skinLabel1 = new CCWin.SkinControl.SkinLabel();
            this.txt_drafturl = new CCWin.SkinControl.SkinTextBox();
            this.cb_opendraftFolder = new CCWin.SkinControl.SkinCheckBox();
            this.list_log = new CCWin.SkinControl.SkinListBox();
            this.lab_log = new CCWin.SkinControl.SkinLabel();
            this.lab_web = new CCWin.SkinControl.SkinLabel();
            this.SuspendLayout();
            // 
            // skinButton1
            // 
            this.skinButton1.BackColor = System.Drawing.Color.Transparent;
            this.skinButton1.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.skinButton1.DownBack = null;
            this.skinButton1.Location = new System.Drawing.Point(473, 245);
            this.skinButton1.MouseBack = null;
            this.skinButton1.Name = "skinButton1";
            this.skinButton1.NormlBack = null;
            this.skinButton1.Size = new System.Drawing.Size(209, 36);
            this.skinButton1.TabIndex = 1;
            this.skinButton1.Text = "创建剪映草稿";
            this.skinButton1.UseVisualStyleBackColor = false;
            this.skinButton1.Click += new System.EventHandler(this.skinButton1_Click);
            // 
            // skinLabel1
            // 
            this.skinLabel1.AutoSize = true;
            this.skinLabel1.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel1.BorderColor = System.Drawing.Color.White;
            this.skinLabel1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.skinLabel1.Location = new System.Drawing.Point(1006, 48);
            this.skinLabel1.Name = "skinLabel1";
            this.skinLabel1.Size = new System.Drawing.Size(80, 17);
            this.skinLabel1.TabIndex = 2;
            this.skinLabel1.Text = "配置草稿路径";
            this.skinLabel1.Click += new System.EventHandler(this.skinLabel1_Click);
            // 
            // txt_drafturl
            // 
            this.txt_drafturl.BackColor = System.Drawing.Color.Transparent;
            this.txt_drafturl.DownBack = null;
            this.txt_drafturl.Icon = null;
            this.txt_drafturl.IconIsButton = false;
            this.txt_drafturl.IconMouseState = CCWin.SkinClass.ControlState.Normal;
            this.txt_drafturl.IsPasswordChat = '\0';
            this.txt_drafturl.IsSystemPasswordChar = false;
            this.txt_drafturl.Lines = new string[0];
            this.txt_drafturl.Location = new System.Drawing.Point(28, 82);
            this.txt_drafturl.Margin = new System.Windows.Forms.Padding(0);
            this.txt_drafturl.MaxLength = 32767;
            this.txt_drafturl.MinimumSize = new System.Drawing.Size(28, 28);
            this.txt_drafturl.MouseBack = null;
            this.txt_drafturl.MouseState = CCWin.SkinClass.ControlState.Normal;
            this.txt_drafturl.Multiline = true;
            this.txt_drafturl.Name = "txt_drafturl";
            this.txt_drafturl.NormlBack = null;
            this.txt_drafturl.Padding = new System.Windows.Forms.Padding(5);
            this.txt_drafturl.ReadOnly = false;
            this.txt_drafturl.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txt_drafturl.Size = new System.Drawing.Size(1081, 154);
            this.txt_drafturl.SkinTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_drafturl.SkinTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_drafturl.SkinTxt.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.txt_drafturl.SkinTxt.Location = new System.Drawing.Point(5, 5);
            this.txt_drafturl.SkinTxt.Multiline = true;
            this.txt_drafturl.SkinTxt.Name = "BaseText";
            this.txt_drafturl.SkinTxt.Size = new System.Drawing.Size(1071, 144);
            this.txt_drafturl.SkinTxt.TabIndex = 0;
            this.txt_drafturl.SkinTxt.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.txt_drafturl.SkinTxt.WaterText = "";
            this.txt_drafturl.TabIndex = 3;
            this.txt_drafturl.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txt_drafturl.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.txt_drafturl.WaterText = "";
            this.txt_drafturl.WordWrap = true;
            // 
            // cb_opendraftFolder
            // 
            this.cb_opendraftFolder.AutoSize = true;
            this.cb_opendraftFolder.BackColor = System.Drawing.Color.Transparent;
            this.cb_opendraftFolder.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.cb_opendraftFolder.DownBack = null;
            this.cb_opendraftFolder.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cb_opendraftFolder.Location = new System.Drawing.Point(40, 253);
            this.cb_opendraftFolder.MouseBack = null;
            this.cb_opendraftFolder.Name = "cb_opendraftFolder";
            this.cb_opendraftFolder.NormlBack = null;
            this.cb_opendraftFolder.SelectedDownBack = null;
            this.cb_opendraftFolder.SelectedMouseBack = null;
            this.cb_opendraftFolder.SelectedNormlBack = null;
            this.cb_opendraftFolder.Size = new System.Drawing.Size(159, 21);
            this.cb_opendraftFolder.TabIndex = 5;
            this.cb_opendraftFolder.Text = "下载后打开草稿路径文件";
            this.cb_opendraftFolder.UseVisualStyleBackColor = false;
            // 
            // list_log
            // 
            this.list_log.Back = null;
            this.list_log.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.list_log.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.list_log.ForeColor = System.Drawing.SystemColors.WindowText;
            this.list_log.FormattingEnabled = true;
            this.list_log.HorizontalScrollbar = true;
            this.list_log.ItemHeight = 20;
            this.list_log.Location = new System.Drawing.Point(28, 321);
            this.list_log.Name = "list_log";
            this.list_log.RightSelect = false;
            this.list_log.Size = new System.Drawing.Size(1081, 384);
            this.list_log.TabIndex = 6;
            // 
            // lab_log
            // 
            this.lab_log.AutoSize = true;
            this.lab_log.BackColor = System.Drawing.Color.Transparent;
            this.lab_log.BorderColor = System.Drawing.Color.White;
            this.lab_log.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lab_log.Location = new System.Drawing.Point(470, 301);
            this.lab_log.Name = "lab_log";
            this.lab_log.Size = new System.Drawing.Size(0, 17);
            this.lab_log.TabIndex = 7;
            this.lab_log.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lab_web
            // 
            this.lab_web.AutoSize = true;
            this.lab_web.BackColor = System.Drawing.Color.Transparent;
            this.lab_web.BorderColor = System.Drawing.Color.White;
            this.lab_web.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lab_web.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lab_web.Location = new System.Drawing.Point(28, 48);
            this.lab_web.Name = "lab_web";
            this.lab_web.Size = new System.Drawing.Size(0, 17);
            this.lab_web.TabIndex = 8;
            // 
            // Index
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1139, 725);
            this.Controls.Add(this.lab_web);
            this.Controls.Add(this.lab_log);
            this.Controls.Add(this.list_log);
            this.Controls.Add(this.cb_opendraftFolder);
            this.Controls.Add(this.txt_drafturl);
            this.Controls.Add(this.skinLabel1);
            this.Controls.Add(this.skinButton1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Index";
            this.Text = "剪映工具箱";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private CCWin.SkinControl.SkinButton skinButton1;
        private CCWin.SkinControl.SkinLabel skinLabel1;
        private CCWin.SkinControl.SkinTextBox txt_drafturl;
        private CCWin.SkinControl.SkinCheckBox cb_opendraftFolder;
        private CCWin.SkinControl.SkinListBox list_log;
        private CCWin.SkinControl.SkinLabel lab_log;
        private CCWin.SkinControl.SkinLabel lab_web;
    }
}
