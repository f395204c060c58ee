/*
 * Shows the logged-in nickname, or the stand-alone marker, and opens NetConfigForm. Closing the
 * window drops the server connection and ends the program.
 */
using System;
using System.Windows.Forms;

namespace LanriMex
{
    /// <summary>
    /// 主窗口
    /// </summary>
    public partial class MainForm : Form
    {
        //保存的登录密码所用的加密密钥
        public string key = "11011011";

        public MainForm()
        {
            InitializeComponent();
            lblUser.Text = AppSetter.IsOffLineLogin ? "独立运行" : AppSetter.UserNickName;
        }

        //配置管理
        private void btnConfig_Click(object sender, EventArgs e)
        {
            new NetConfigForm().ShowDialog();
        }

        //关闭主窗口时断开与服务端的连接，退出程序
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // tcpprocess may be null, as after a stand-alone login, so it is checked before
            // closing.
            if (AppSetter.tcpprocess != null)
            {
                AppSetter.tcpprocess.Close();
            }
            // Exit is required because the hidden Form1 is the main form of Application.Run.
            // Closing this window alone would leave the process running.
            Application.Exit();
        }
    }
}
