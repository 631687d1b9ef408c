namespace Launcher
{
    partial class Setting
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

        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageRes = new System.Windows.Forms.TabPage();
            this.bth_repair = new System.Windows.Forms.Button();
            this.btn_localFile = new System.Windows.Forms.Button();
            this.tabPageNormal = new System.Windows.Forms.TabPage();
            this.btn_save = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox_SpeedLimit = new System.Windows.Forms.TextBox();
            this.checkBox_SpeedLimit = new System.Windows.Forms.CheckBox();
            this.checkBox_NoSpeedLimt = new System.Windows.Forms.CheckBox();
            this.lab_downloading_setting = new System.Windows.Forms.Label();
            this.checkBox_CloseQuit = new System.Windows.Forms.CheckBox();
            this.checkBox_CloseMini = new System.Windows.Forms.CheckBox();
            this.lab_close_setting = new System.Windows.Forms.Label();
            this.checkBox_GameStartQuit = new System.Windows.Forms.CheckBox();
            this.checkBox_QuitPop = new System.Windows.Forms.CheckBox();
            this.checkBox_SelfStart = new System.Windows.Forms.CheckBox();
            this.lab_satart_setting = new System.Windows.Forms.Label();
            this.tabPageOther = new System.Windows.Forms.TabPage();
            this.linkLabel_userAgree = new System.Windows.Forms.LinkLabel();
            this.linkLabel_update = new System.Windows.Forms.LinkLabel();
            this.label_gamever = new System.Windows.Forms.Label();
            this.lab_GameVerDes = new System.Windows.Forms.Label();
            this.label_startver = new System.Windows.Forms.Label();
            this.lab_startVerDes = new System.Windows.Forms.Label();
            this.label_verinfo = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPageRes.SuspendLayout();
            this.tabPageNormal.SuspendLayout();
            this.tabPageOther.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageRes);
            this.tabControl1.Controls.Add(this.tabPageNormal);
            this.tabControl1.Controls.Add(this.tabPageOther);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(862, 574);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageRes
            // 
            this.tabPageRes.Controls.Add(this.bth_repair);
            this.tabPageRes.Controls.Add(this.btn_localFile);
            this.tabPageRes.Location = new System.Drawing.Point(4, 28);
            this.tabPageRes.Name = "tabPageRes";
            this.tabPageRes.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageRes.Size = new System.Drawing.Size(854, 542);
            this.tabPageRes.TabIndex = 0;
            this.tabPageRes.Text = "资源设置";
            this.tabPageRes.UseVisualStyleBackColor = true;
            // 
            // bth_repair
            // 
            this.bth_repair.Location = new System.Drawing.Point(267, 293);
            this.bth_repair.Name = "bth_repair";
            this.bth_repair.Size = new System.Drawing.Size(163, 47);
            this.bth_repair.TabIndex = 1;
            this.bth_repair.Text = "资源修复";
            this.bth_repair.UseVisualStyleBackColor = true;
            this.bth_repair.Click += new System.EventHandler(this.bth_repair_Click);
            // 
            // btn_localFile
            // 
            this.btn_localFile.Location = new System.Drawing.Point(267, 183);
            this.btn_localFile.Name = "btn_localFile";
            this.btn_localFile.Size = new System.Drawing.Size(163, 47);
            this.btn_localFile.TabIndex = 0;
            this.btn_localFile.Text = "本地文件";
            this.btn_localFile.UseVisualStyleBackColor = true;
            this.btn_localFile.Click += new System.EventHandler(this.btn_localFile_Click);
            // 
            // tabPageNormal
            // 
            this.tabPageNormal.Controls.Add(this.btn_save);
            this.tabPageNormal.Controls.Add(this.label4);
            this.tabPageNormal.Controls.Add(this.textBox_SpeedLimit);
            this.tabPageNormal.Controls.Add(this.checkBox_SpeedLimit);
            this.tabPageNormal.Controls.Add(this.checkBox_NoSpeedLimt);
            this.tabPageNormal.Controls.Add(this.lab_downloading_setting);
            this.tabPageNormal.Controls.Add(this.checkBox_CloseQuit);
            this.tabPageNormal.Controls.Add(this.checkBox_CloseMini);
            this.tabPageNormal.Controls.Add(this.lab_close_setting);
            this.tabPageNormal.Controls.Add(this.checkBox_GameStartQuit);
            this.tabPageNormal.Controls.Add(this.checkBox_QuitPop);
            this.tabPageNormal.Controls.Add(this.checkBox_SelfStart);
            this.tabPageNormal.Controls.Add(this.lab_satart_setting);
            this.tabPageNormal.Location = new System.Drawing.Point(4, 28);
            this.tabPageNormal.Name = "tabPageNormal";
            this.tabPageNormal.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageNormal.Size = new System.Drawing.Size(854, 542);
            this.tabPageNormal.TabIndex = 1;
            this.tabPageNormal.Text = "通用设置";
            // 
            // btn_save
            // 
            this.btn_save.Location = new System.Drawing.Point(684, 470);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(139, 51);
            this.btn_save.TabIndex = 12;
            this.btn_save.Text = "保存";
            this.btn_save.UseVisualStyleBackColor = true;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(234, 470);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(44, 18);
            this.label4.TabIndex = 11;
            this.label4.Text = "KB/s";
            // 
            // textBox_SpeedLimit
            // 
            this.textBox_SpeedLimit.Location = new System.Drawing.Point(117, 463);
            this.textBox_SpeedLimit.Name = "textBox_SpeedLimit";
            this.textBox_SpeedLimit.Size = new System.Drawing.Size(100, 28);
            this.textBox_SpeedLimit.TabIndex = 10;
            this.textBox_SpeedLimit.Text = "1024";
            this.textBox_SpeedLimit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_SpeedLimit_KeyPress);
            // 
            // checkBox_SpeedLimit
            // 
            this.checkBox_SpeedLimit.AutoSize = true;
            this.checkBox_SpeedLimit.Location = new System.Drawing.Point(89, 466);
            this.checkBox_SpeedLimit.Name = "checkBox_SpeedLimit";
            this.checkBox_SpeedLimit.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkBox_SpeedLimit.Size = new System.Drawing.Size(22, 21);
            this.checkBox_SpeedLimit.TabIndex = 9;
            this.checkBox_SpeedLimit.UseVisualStyleBackColor = true;
            this.checkBox_SpeedLimit.CheckedChanged += new System.EventHandler(this.checkBox_SpeedLimit_CheckedChanged);
            // 
            // checkBox_NoSpeedLimt
            // 
            this.checkBox_NoSpeedLimt.AutoSize = true;
            this.checkBox_NoSpeedLimt.Location = new System.Drawing.Point(91, 419);
            this.checkBox_NoSpeedLimt.Name = "checkBox_NoSpeedLimt";
            this.checkBox_NoSpeedLimt.Size = new System.Drawing.Size(88, 22);
            this.checkBox_NoSpeedLimt.TabIndex = 8;
            this.checkBox_NoSpeedLimt.Text = "不限速";
            this.checkBox_NoSpeedLimt.UseVisualStyleBackColor = true;
            this.checkBox_NoSpeedLimt.CheckedChanged += new System.EventHandler(this.checkBox_NoSpeedLimt_CheckedChanged);
            // 
            // lab_downloading_setting
            // 
            this.lab_downloading_setting.AutoSize = true;
            this.lab_downloading_setting.Location = new System.Drawing.Point(90, 379);
            this.lab_downloading_setting.Name = "lab_downloading_setting";
            this.lab_downloading_setting.Size = new System.Drawing.Size(80, 18);
            this.lab_downloading_setting.TabIndex = 7;
            this.lab_downloading_setting.Text = "下载设置";
            // 
            // checkBox_CloseQuit
            // 
            this.checkBox_CloseQuit.AutoSize = true;
            this.checkBox_CloseQuit.Location = new System.Drawing.Point(89, 325);
            this.checkBox_CloseQuit.Name = "checkBox_CloseQuit";
            this.checkBox_CloseQuit.Size = new System.Drawing.Size(160, 22);
            this.checkBox_CloseQuit.TabIndex = 6;
            this.checkBox_CloseQuit.Text = "直接退出启动器";
            this.checkBox_CloseQuit.UseVisualStyleBackColor = true;
            this.checkBox_CloseQuit.CheckedChanged += new System.EventHandler(this.checkBox_CloseQuit_CheckedChanged);
            // 
            // checkBox_CloseMini
            // 
            this.checkBox_CloseMini.AutoSize = true;
            this.checkBox_CloseMini.Location = new System.Drawing.Point(89, 271);
            this.checkBox_CloseMini.Name = "checkBox_CloseMini";
            this.checkBox_CloseMini.Size = new System.Drawing.Size(142, 22);
            this.checkBox_CloseMini.TabIndex = 5;
            this.checkBox_CloseMini.Text = "最小化至托盘";
            this.checkBox_CloseMini.UseVisualStyleBackColor = true;
            this.checkBox_CloseMini.CheckedChanged += new System.EventHandler(this.checkBox_CloseMini_CheckedChanged);
            // 
            // lab_close_setting
            // 
            this.lab_close_setting.AutoSize = true;
            this.lab_close_setting.Location = new System.Drawing.Point(90, 231);
            this.lab_close_setting.Name = "lab_close_setting";
            this.lab_close_setting.Size = new System.Drawing.Size(80, 18);
            this.lab_close_setting.TabIndex = 4;
            this.lab_close_setting.Text = "关闭设置";
            // 
            // checkBox_GameStartQuit
            // 
            this.checkBox_GameStartQuit.AutoSize = true;
            this.checkBox_GameStartQuit.Location = new System.Drawing.Point(90, 177);
            this.checkBox_GameStartQuit.Name = "checkBox_GameStartQuit";
            this.checkBox_GameStartQuit.Size = new System.Drawing.Size(196, 22);
            this.checkBox_GameStartQuit.TabIndex = 3;
            this.checkBox_GameStartQuit.Text = "启动游戏后自动退出";
            this.checkBox_GameStartQuit.UseVisualStyleBackColor = true;
            this.checkBox_GameStartQuit.CheckedChanged += new System.EventHandler(this.checkBox_GameStartQuit_CheckedChanged);
            // 
            // checkBox_QuitPop
            // 
            this.checkBox_QuitPop.AutoSize = true;
            this.checkBox_QuitPop.Location = new System.Drawing.Point(89, 129);
            this.checkBox_QuitPop.Name = "checkBox_QuitPop";
            this.checkBox_QuitPop.Size = new System.Drawing.Size(160, 22);
            this.checkBox_QuitPop.TabIndex = 2;
            this.checkBox_QuitPop.Text = "退出游戏时弹出";
            this.checkBox_QuitPop.UseVisualStyleBackColor = true;
            this.checkBox_QuitPop.CheckedChanged += new System.EventHandler(this.checkBox_QuitPop_CheckedChanged);
            this.checkBox_QuitPop.ChangeUICues += new System.Windows.Forms.UICuesEventHandler(this.checkBox_QuitPop_ChangeUICues);
            // 
            // checkBox_SelfStart
            // 
            this.checkBox_SelfStart.AutoSize = true;
            this.checkBox_SelfStart.Location = new System.Drawing.Point(90, 81);
            this.checkBox_SelfStart.Name = "checkBox_SelfStart";
            this.checkBox_SelfStart.Size = new System.Drawing.Size(142, 22);
            this.checkBox_SelfStart.TabIndex = 1;
            this.checkBox_SelfStart.Text = "开机自动启动";
            this.checkBox_SelfStart.UseVisualStyleBackColor = true;
            this.checkBox_SelfStart.CheckedChanged += new System.EventHandler(this.checkBox_SelfStart_CheckedChanged);
            // 
            // lab_satart_setting
            // 
            this.lab_satart_setting.AutoSize = true;
            this.lab_satart_setting.Location = new System.Drawing.Point(86, 40);
            this.lab_satart_setting.Name = "lab_satart_setting";
            this.lab_satart_setting.Size = new System.Drawing.Size(80, 18);
            this.lab_satart_setting.TabIndex = 0;
            this.lab_satart_setting.Text = "启动设置";
            // 
            // tabPageOther
            // 
            this.tabPageOther.Controls.Add(this.linkLabel_userAgree);
            this.tabPageOther.Controls.Add(this.linkLabel_update);
            this.tabPageOther.Controls.Add(this.label_gamever);
            this.tabPageOther.Controls.Add(this.lab_GameVerDes);
            this.tabPageOther.Controls.Add(this.label_startver);
            this.tabPageOther.Controls.Add(this.lab_startVerDes);
            this.tabPageOther.Controls.Add(this.label_verinfo);
            this.tabPageOther.Location = new System.Drawing.Point(4, 28);
            this.tabPageOther.Name = "tabPageOther";
            this.tabPageOther.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageOther.Size = new System.Drawing.Size(854, 542);
            this.tabPageOther.TabIndex = 2;
            this.tabPageOther.Text = "其他设置";
            this.tabPageOther.UseVisualStyleBackColor = true;
            this.tabPageOther.Click += new System.EventHandler(this.tabPage3_Click);
            // 
            // linkLabel_userAgree
            // 
            this.linkLabel_userAgree.AutoSize = true;
            this.linkLabel_userAgree.Location = new System.Drawing.Point(68, 274);
            this.linkLabel_userAgree.Name = "linkLabel_userAgree";
            this.linkLabel_userAgree.Size = new System.Drawing.Size(152, 18);
            this.linkLabel_userAgree.TabIndex = 6;
            this.linkLabel_userAgree.TabStop = true;
            this.linkLabel_userAgree.Text = "用户协议&隐私政策";
            this.linkLabel_userAgree.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // linkLabel_update
            // 
            this.linkLabel_update.AutoSize = true;
            this.linkLabel_update.Location = new System.Drawing.Point(68, 218);
            this.linkLabel_update.Name = "linkLabel_update";
            this.linkLabel_update.Size = new System.Drawing.Size(80, 18);
            this.linkLabel_update.TabIndex = 5;
            this.linkLabel_update.TabStop = true;
            this.linkLabel_update.Text = "更新日志";
            this.linkLabel_update.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // label_gamever
            // 
            this.label_gamever.AutoSize = true;
            this.label_gamever.Location = new System.Drawing.Point(190, 146);
            this.label_gamever.Name = "label_gamever";
            this.label_gamever.Size = new System.Drawing.Size(71, 18);
            this.label_gamever.TabIndex = 4;
            this.label_gamever.Text = "0.0.0.0";
            // 
            // lab_GameVerDes
            // 
            this.lab_GameVerDes.AutoSize = true;
            this.lab_GameVerDes.Location = new System.Drawing.Point(68, 146);
            this.lab_GameVerDes.Name = "lab_GameVerDes";
            this.lab_GameVerDes.Size = new System.Drawing.Size(98, 18);
            this.lab_GameVerDes.TabIndex = 3;
            this.lab_GameVerDes.Text = "游戏版本：";
            // 
            // label_startver
            // 
            this.label_startver.AutoSize = true;
            this.label_startver.Location = new System.Drawing.Point(190, 104);
            this.label_startver.Name = "label_startver";
            this.label_startver.Size = new System.Drawing.Size(71, 18);
            this.label_startver.TabIndex = 2;
            this.label_startver.Text = "0.0.0.5";
            // 
            // lab_startVerDes
            // 
            this.lab_startVerDes.AutoSize = true;
            this.lab_startVerDes.Location = new System.Drawing.Point(68, 104);
            this.lab_startVerDes.Name = "lab_startVerDes";
            this.lab_startVerDes.Size = new System.Drawing.Size(116, 18);
            this.lab_startVerDes.TabIndex = 1;
            this.lab_startVerDes.Text = "启动器版本：";
            // 
            // label_verinfo
            // 
            this.label_verinfo.AutoSize = true;
            this.label_verinfo.Location = new System.Drawing.Point(68, 55);
            this.label_verinfo.Name = "label_verinfo";
            this.label_verinfo.Size = new System.Drawing.Size(80, 18);
            this.label_verinfo.TabIndex = 0;
            this.label_verinfo.Text = "版本信息";
            // 
            // Setting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(886, 598);
            this.Controls.Add(this.tabControl1);
            this.Name = "Setting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Setting";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Setting_FormClosing);
            this.Load += new System.EventHandler(this.Setting_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPageRes.ResumeLayout(false);
            this.tabPageNormal.ResumeLayout(false);
            this.tabPageNormal.PerformLayout();
            this.tabPageOther.ResumeLayout(false);
            this.tabPageOther.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageRes;
        private System.Windows.Forms.TabPage tabPageNormal;
        private System.Windows.Forms.TabPage tabPageOther;
        private System.Windows.Forms.Button bth_repair;
        private System.Windows.Forms.Button btn_localFile;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBox_SpeedLimit;
        private System.Windows.Forms.CheckBox checkBox_SpeedLimit;
        private System.Windows.Forms.CheckBox checkBox_NoSpeedLimt;
        private System.Windows.Forms.Label lab_downloading_setting;
        private System.Windows.Forms.CheckBox checkBox_CloseQuit;
        private System.Windows.Forms.CheckBox checkBox_CloseMini;
        private System.Windows.Forms.Label lab_close_setting;
        private System.Windows.Forms.CheckBox checkBox_GameStartQuit;
        private System.Windows.Forms.CheckBox checkBox_QuitPop;
        private System.Windows.Forms.CheckBox checkBox_SelfStart;
        private System.Windows.Forms.Label lab_satart_setting;
        private System.Windows.Forms.LinkLabel linkLabel_userAgree;
        private System.Windows.Forms.LinkLabel linkLabel_update;
        private System.Windows.Forms.Label label_gamever;
        private System.Windows.Forms.Label lab_GameVerDes;
        private System.Windows.Forms.Label label_startver;
        private System.Windows.Forms.Label lab_startVerDes;
        private System.Windows.Forms.Label label_verinfo;
        private System.Windows.Forms.Button btn_save;
    }
}
