namespace Launcher
{
    partial class main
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
            this.components = new System.ComponentModel.Container();
            this.label_state = new System.Windows.Forms.Label();
            this.btn_setting = new System.Windows.Forms.Button();
            this.btn_facebook = new System.Windows.Forms.Button();
            this.btn_twitter = new System.Windows.Forms.Button();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.SuspendLayout();
            // 
            // label_state
            // 
            this.label_state.Location = new System.Drawing.Point(24, 380);
            this.label_state.Name = "label_state";
            this.label_state.Size = new System.Drawing.Size(600, 24);
            this.label_state.TabIndex = 0;
            this.label_state.Text = "Idle";
            // 
            // btn_setting
            // 
            this.btn_setting.Location = new System.Drawing.Point(672, 370);
            this.btn_setting.Name = "btn_setting";
            this.btn_setting.Size = new System.Drawing.Size(120, 40);
            this.btn_setting.TabIndex = 1;
            this.btn_setting.Text = "Setting";
            this.btn_setting.UseVisualStyleBackColor = true;
            this.btn_setting.Click += new System.EventHandler(this.btn_setting_Click);
            // 
            // btn_facebook
            // 
            this.btn_facebook.Location = new System.Drawing.Point(672, 24);
            this.btn_facebook.Name = "btn_facebook";
            this.btn_facebook.Size = new System.Drawing.Size(120, 40);
            this.btn_facebook.TabIndex = 2;
            this.btn_facebook.Text = "Facebook";
            this.btn_facebook.UseVisualStyleBackColor = true;
            this.btn_facebook.Click += new System.EventHandler(this.btn_facebook_Click);
            // 
            // btn_twitter
            // 
            this.btn_twitter.Location = new System.Drawing.Point(672, 76);
            this.btn_twitter.Name = "btn_twitter";
            this.btn_twitter.Size = new System.Drawing.Size(120, 40);
            this.btn_twitter.TabIndex = 3;
            this.btn_twitter.Text = "Twitter";
            this.btn_twitter.UseVisualStyleBackColor = true;
            this.btn_twitter.Click += new System.EventHandler(this.btn_twitter_Click);
            // 
            // notifyIcon
            // 
            this.notifyIcon.Icon = System.Drawing.SystemIcons.Application;
            this.notifyIcon.Text = "Launcher";
            this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
            // 
            // main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(816, 430);
            this.Controls.Add(this.label_state);
            this.Controls.Add(this.btn_setting);
            this.Controls.Add(this.btn_facebook);
            this.Controls.Add(this.btn_twitter);
            this.Name = "main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Launcher";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.main_FormClosing);
            this.Load += new System.EventHandler(this.main_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label_state;
        private System.Windows.Forms.Button btn_setting;
        private System.Windows.Forms.Button btn_facebook;
        private System.Windows.Forms.Button btn_twitter;
        private System.Windows.Forms.NotifyIcon notifyIcon;
    }
}
