/*
 * Runs the login window. The constructor loads saved settings from scinfo.txt into AppSetter. The
 * login handler either skips the server in stand-alone mode, or sends a login packet and polls
 * AppSetter.State until a reply arrives or the connection drops. The settings handler writes the
 * same seven fields back and updates the Windows Run key. AppSetter.UserPassWord holds the
 * encrypted password whenever scinfo.txt is read or written, and holds the typed text only while a
 * login is tried or after it succeeds.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Com.Lanletia;
using Microsoft.Win32;

namespace LanriMex
{
    /// <summary>
    /// 登录窗口
    /// </summary>
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
            AppSetter.logonform = this;
            //读取上次保存的配置：帐号;密码;服务器;端口;自动登录;声音;独立运行
            string path = AppSetter.DefaultRunPath + "\\scinfo.txt";
            if (File.Exists(path))
            {
                // The file is one line of seven semicolon-separated fields. For example,
                // "u;x;host;9000;1;0;0" gives TcpPort 9000, auto-login on, sound off and online
                // login.
                string[] info = CTool.splitString(File.ReadAllText(path).Trim(), ";");
                // A file with fewer than seven fields is ignored entirely, and AppSetter keeps its
                // current values.
                if (info.Length >= 7)
                {
                    AppSetter.UserLoginName = info[0];
                    AppSetter.UserPassWord = info[1];
                    AppSetter.ServerIp = info[2];
                    // A port that is not a number becomes -1 through CTool.toInt.
                    AppSetter.TcpPort = CTool.toInt(info[3]);
                    AppSetter.IsAutoLogin = info[4].Equals("1");
                    AppSetter.CanSound = info[5].Equals("1");
                    AppSetter.IsOffLineLogin = info[6].Equals("1");
                }
            }
            txtUserName.Text = AppSetter.UserLoginName;
            // The stored password is DES text under the fixed key, so it is decrypted for display.
            // An empty stored value shows as empty.
            txtPassWord.Text = Tools.DecryptEx(AppSetter.UserPassWord, "11011011");
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
            if (AppSetter.IsAutoLogin)
            {
                // Auto-login runs from Shown, so the window is already visible when the login
                // handler starts.
                btnLogin.PerformClick();
            }
        }

        //登录
        private void btnLogin_Click(object sender, EventArgs e)
        {
            AppSetter.UserLoginName = txtUserName.Text.Trim();
            // From here until the outcome is known, the password is the typed text, which is what
            // the login packet carries.
            AppSetter.UserPassWord = txtPassWord.Text.Trim();
            if (AppSetter.IsOffLineLogin)
            {
                // Stand-alone mode never contacts the server. The password is encrypted again so
                // that a later save writes the stored form.
                AppSetter.UserPassWord = Tools.EncryptEx(AppSetter.UserPassWord, "11011011");
                ShowMainForm();
                return;
            }
            // State is reset to 0 so the wait loop below ends only on a new reply or a closed
            // connection.
            AppSetter.State = 0;
            TcpProcess tcp;
            try
            {
                // If constructing TcpProcess throws, the login stops before any packet is sent.
                tcp = new TcpProcess();
            }
            catch (Exception ex)
            {
                //未登录成功，密码仍按加密形式保存，供设置写入 scinfo.txt
                AppSetter.UserPassWord = Tools.EncryptEx(AppSetter.UserPassWord, "11011011");
                MessageBox.Show("无法连接服务器：" + ex.Message);
                return;
            }
            // Sends command 1000 with body length "0" and an empty body. The extinfo holds name,
            // password and AppSetter.CurrVersions joined by "[$]".
            Tools.TcpSendToServer("1000", false, AppSetter.UserLoginName + "[$]" + AppSetter.UserPassWord + "[$]" + AppSetter.CurrVersions, "0", "");
            //等待服务端的登录应答
            while (AppSetter.State == 0 && tcp.RunningTag)
            {
                // DoEvents keeps the window responsive while polling every 100 ms. The loop has no
                // time limit of its own and lasts until State changes or tcp.RunningTag turns
                // false.
                Application.DoEvents();
                Thread.Sleep(100);
            }
            // Any State other than Logged counts as a failed login, including 0 left by a dropped
            // connection.
            if (AppSetter.State == DataState.Logged)
            {
                ShowMainForm();
            }
            else
            {
                tcp.Close();
                AppSetter.UserPassWord = Tools.EncryptEx(AppSetter.UserPassWord, "11011011");
                MessageBox.Show("帐号或密码错误！");
            }
        }

        private void ShowMainForm()
        {
            AppSetter.mainform = new MainForm();
            AppSetter.mainform.Show();
            // Form1 is the form passed to Application.Run, so it is hidden rather than closed to
            // keep the message loop alive.
            this.Hide();
        }

        //登录配置：服务器地址、端口、独立运行、开机启动，保存到下次启动
        private void btnConfig_Click(object sender, EventArgs e)
        {
            UserLoginConfigForm config = new UserLoginConfigForm();
            // Nothing is changed unless the dialog returns OK.
            if (config.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            AppSetter.ServerIp = config.txtServerDomain.Text.Trim();
            AppSetter.TcpPort = CTool.toInt(config.txtTcpPort.Text.Trim());
            AppSetter.IsOffLineLogin = config.ckbOffLineLogin.Checked;
            try
            {
                // Field order must match the reading order in the constructor. IsAutoLogin and
                // CanSound are written back unchanged because this dialog does not edit them.
                File.WriteAllText(AppSetter.DefaultRunPath + "\\scinfo.txt", AppSetter.UserLoginName + ";" + AppSetter.UserPassWord + ";" + AppSetter.ServerIp + ";" + AppSetter.TcpPort + ";"
                    + (AppSetter.IsAutoLogin ? "1" : "0") + ";" + (AppSetter.CanSound ? "1" : "0") + ";" + (AppSetter.IsOffLineLogin ? "1" : "0"));
                // A value named LanriMex under the current user's Run key, holding the exe path,
                // makes Windows start the program at logon.
                RegistryKey rk = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
                if (config.ckbAutoRun.Checked)
                {
                    rk.SetValue("LanriMex", Application.ExecutablePath);
                }
                else if (rk.GetValue("LanriMex") != null)
                {
                    rk.DeleteValue("LanriMex");
                }
                rk.Close();
            }
            catch (Exception ex)
            {
                // A failure in the file write or the registry update is shown, but the new
                // AppSetter values stay in place.
                MessageBox.Show("保存配置失败：" + ex.Message);
            }
        }
    }
}
