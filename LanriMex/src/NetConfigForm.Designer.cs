namespace LanriMex
{
    partial class NetConfigForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NetConfigForm));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ckbAutoLogin = new System.Windows.Forms.CheckBox();
            this.openSound = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtConName = new System.Windows.Forms.TextBox();
            this.txtConPwd = new System.Windows.Forms.TextBox();
            this.txtServerAddress = new System.Windows.Forms.TextBox();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.ckbAutoRun = new System.Windows.Forms.CheckBox();
            this.ckbOffLineLogin = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(101, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "用户名:";
            this.label1.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(113, 62);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "密码:";
            this.label2.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(53, 105);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "服务器IP或域名:";
            this.label3.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(77, 147);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "服务器端口:";
            this.label4.Visible = false;
            // 
            // ckbAutoLogin
            // 
            this.ckbAutoLogin.AutoSize = true;
            this.ckbAutoLogin.Location = new System.Drawing.Point(79, 187);
            this.ckbAutoLogin.Name = "ckbAutoLogin";
            this.ckbAutoLogin.Size = new System.Drawing.Size(72, 16);
            this.ckbAutoLogin.TabIndex = 4;
            this.ckbAutoLogin.Text = "自动登录";
            this.ckbAutoLogin.UseVisualStyleBackColor = true;
            this.ckbAutoLogin.Visible = false;
            // 
            // openSound
            // 
            this.openSound.AutoSize = true;
            this.openSound.Location = new System.Drawing.Point(154, 187);
            this.openSound.Name = "openSound";
            this.openSound.Size = new System.Drawing.Size(72, 16);
            this.openSound.TabIndex = 5;
            this.openSound.Text = "开启声音";
            this.openSound.UseVisualStyleBackColor = true;
            this.openSound.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(175, 73);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "确定";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtConName
            // 
            this.txtConName.Location = new System.Drawing.Point(154, 23);
            this.txtConName.Name = "txtConName";
            this.txtConName.Size = new System.Drawing.Size(141, 21);
            this.txtConName.TabIndex = 7;
            this.txtConName.Visible = false;
            // 
            // txtConPwd
            // 
            this.txtConPwd.Location = new System.Drawing.Point(154, 62);
            this.txtConPwd.Name = "txtConPwd";
            this.txtConPwd.PasswordChar = '*';
            this.txtConPwd.Size = new System.Drawing.Size(141, 21);
            this.txtConPwd.TabIndex = 8;
            this.txtConPwd.Visible = false;
            // 
            // txtServerAddress
            // 
            this.txtServerAddress.Location = new System.Drawing.Point(154, 102);
            this.txtServerAddress.Name = "txtServerAddress";
            this.txtServerAddress.Size = new System.Drawing.Size(141, 21);
            this.txtServerAddress.TabIndex = 9;
            this.txtServerAddress.Visible = false;
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(154, 144);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(141, 21);
            this.txtPort.TabIndex = 10;
            this.txtPort.Visible = false;
            // 
            // ckbAutoRun
            // 
            this.ckbAutoRun.AutoSize = true;
            this.ckbAutoRun.Location = new System.Drawing.Point(175, 40);
            this.ckbAutoRun.Name = "ckbAutoRun";
            this.ckbAutoRun.Size = new System.Drawing.Size(120, 16);
            this.ckbAutoRun.TabIndex = 11;
            this.ckbAutoRun.Text = "开机时启动幼教通";
            this.ckbAutoRun.UseVisualStyleBackColor = true;
            // 
            // ckbOffLineLogin
            // 
            this.ckbOffLineLogin.AutoSize = true;
            this.ckbOffLineLogin.Location = new System.Drawing.Point(302, 187);
            this.ckbOffLineLogin.Name = "ckbOffLineLogin";
            this.ckbOffLineLogin.Size = new System.Drawing.Size(72, 16);
            this.ckbOffLineLogin.TabIndex = 12;
            this.ckbOffLineLogin.Text = "独立运行";
            this.ckbOffLineLogin.UseVisualStyleBackColor = true;
            this.ckbOffLineLogin.Visible = false;
            // 
            // NetConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(422, 104);
            this.Controls.Add(this.ckbOffLineLogin);
            this.Controls.Add(this.ckbAutoRun);
            this.Controls.Add(this.txtPort);
            this.Controls.Add(this.txtServerAddress);
            this.Controls.Add(this.txtConPwd);
            this.Controls.Add(this.txtConName);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.openSound);
            this.Controls.Add(this.ckbAutoLogin);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "NetConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "配置管理";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.CheckBox ckbAutoLogin;
        public System.Windows.Forms.CheckBox openSound;
        private System.Windows.Forms.Button btnSave;
        public System.Windows.Forms.TextBox txtConName;
        public System.Windows.Forms.TextBox txtConPwd;
        public System.Windows.Forms.TextBox txtServerAddress;
        public System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.CheckBox ckbAutoRun;
        private System.Windows.Forms.CheckBox ckbOffLineLogin;
    }
}
