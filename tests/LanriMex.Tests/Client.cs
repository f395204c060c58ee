using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using LanriMex;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LanriMex.Tests
{
    /// <summary>
    /// 每个测试一个新的“我的文档”（注册表 Shell Folders 的 Personal）和临时目录（环境变量 temp），
    /// AppSetter 回到启动时的值；弹出的消息框记下文字后关闭，onForm 处理打开的对话框
    /// </summary>
    public class Client : IDisposable
    {
        public static readonly string BaseDir = AppDomain.CurrentDomain.BaseDirectory;
        public string Personal;
        public string Temp;
        public List<string> Messages = new List<string>();
        public Action<Form> OnForm;
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        public Client()
        {
            // A random folder under the system temp path stands in for Documents, with temp and
            // LanriMex folders inside it, so one test's files do not reach the next.
            Personal = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            Temp = Directory.CreateDirectory(Path.Combine(Personal, "temp")).FullName;
            RegistryKey key = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders");
            key.SetValue("Personal", Personal);
            key.Flush();
            key.Close();
            // This changes only the current process's environment.
            Environment.SetEnvironmentVariable("temp", Temp);
            AppSetter.DefaultRunPath = Directory.CreateDirectory(Path.Combine(Personal, "LanriMex")).FullName;
            AppSetter.UserLoginName = AppSetter.UserPassWord = AppSetter.ServerIp = string.Empty;
            AppSetter.TcpPort = 8080;
            AppSetter.IsOffLineLogin = true;
            AppSetter.IsAutoLogin = AppSetter.CanSound = false;
            AppSetter.State = 0;
            AppSetter.mainform = null;
            AppSetter.tcpprocess = null;
            AppSetter.isServerThreadNormal = 1;
            // With false, a missing Run entry is not an error, so every test starts with no
            // startup entry.
            Registry.CurrentUser.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run").DeleteValue("LanriMex", false);
            timer.Interval = 50;
            // A Windows Forms timer ticks on the UI thread whenever messages are pumped, including
            // inside a modal dialog's loop. So dialogs opened during a click are handled before
            // the click returns.
            timer.Tick += delegate
            {
                // This loops over a copy, because closing a form changes Application.OpenForms
                // during the loop.
                foreach (Form f in OpenForms())
                {
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        // The box's text is taken from its non-public msgbox_text field by
                        // reflection.
                        Messages.Add((string)f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f));
                        f.Close();
                    }
                    else if (OnForm != null && f.Modal)
                    {
                        OnForm(f);
                    }
                }
            };
            timer.Start();
        }

        private static Form[] OpenForms()
        {
            List<Form> forms = new List<Form>();
            foreach (Form f in Application.OpenForms)
            {
                forms.Add(f);
            }
            return forms.ToArray();
        }

        public string ScInfo
        {
            // Reads the settings file saved in the run folder, trimmed so a trailing newline does
            // not matter.
            get { return File.ReadAllText(Path.Combine(AppSetter.DefaultRunPath, "scinfo.txt")).Trim(); }
        }

        //开机启动项 LanriMex 的值
        public static object RunKey()
        {
            // CreateSubKey opens the Run key, creating it if missing; the result is null when no
            // LanriMex value is set.
            return Registry.CurrentUser.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run").GetValue("LanriMex");
        }

        //在处理窗口消息的同时等待条件成立
        public static bool Wait(Func<bool> condition)
        {
            // This allows at most 200 rounds of 50 ms, about ten seconds. The condition is tested
            // once more at the end, so the result reflects the last state.
            for (int i = 0; i < 200 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return condition();
        }

        public static void Click(Control form, string name)
        {
            ((Button)form.Controls[name]).PerformClick();
        }

        //显示登录窗口，填入帐号密码并点击登录
        public Form1 Login(string name, string password)
        {
            // The login runs inside the click, and any dialog it opens is handled by the timer
            // meanwhile.
            Form1 form = new Form1();
            form.Show();
            form.txtUserName.Text = name;
            form.txtPassWord.Text = password;
            Click(form, "btnLogin");
            return form;
        }

        public void Dispose()
        {
            timer.Dispose();
            // Closes a connection left by a login so the next test starts without one.
            if (AppSetter.tcpprocess != null)
            {
                AppSetter.tcpprocess.Close();
            }
            foreach (Form f in OpenForms())
            {
                f.Dispose();
            }
            //取走主窗口关闭时 Application.Exit 留下的退出消息
            Application.DoEvents();
        }
    }

    /// <summary>
    /// 学校服务器替身的进程，记下它输出的各行
    /// </summary>
    public class Server : IDisposable
    {
        /// <summary>
        /// A static counter gives each Server in the run its own TCP port, starting at 18100.
        /// </summary>
        private static int nextPort = 18100;
        public int Port = nextPort++;
        public Process process;
        private List<string> lines = new List<string>();

        public Server() : this(0, "1.0.1")
        {
        }

        public Server(int httpPort, string version)
        {
            // The arguments are the TCP port, an HTTP port and a version string. Unless an HTTP
            // port is given it is the TCP port plus 1000, so 18100 gives 19100.
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(Client.BaseDir, "SchoolServer.exe") + "\" " + Port + " " + (httpPort == 0 ? Port + 1000 : httpPort) + " " + version);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.StandardOutputEncoding = System.Text.Encoding.UTF8;
            // The UTF-8 locale and output encoding keep the Chinese lines intact for Has to match.
            psi.EnvironmentVariables["LANG"] = "C.UTF-8";
            process = Process.Start(psi);
            // Output lines arrive on another thread, hence the lock shared with Has. The null that
            // marks the end of output is skipped.
            process.OutputDataReceived += (s, e) => { lock (lines) { if (e.Data != null) lines.Add(e.Data); } };
            process.BeginOutputReadLine();
            Assert.True(Client.Wait(() => Has("学校服务器替身：TCP " + Port)));
        }

        public bool Has(string text)
        {
            lock (lines)
            {
                return lines.Exists(l => l.Contains(text));
            }
        }

        public void Dispose()
        {
            if (!process.HasExited)
            {
                process.Kill();
            }
            // Waiting after Kill ensures the process is gone before the next test starts.
            process.WaitForExit();
        }
    }
}
