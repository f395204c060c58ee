/*
 * Starts the client once per executable. If another process from the same file is running, Main
 * only shows a message. Otherwise it installs a catch-all error message and sets the AppSetter
 * paths: a LanriMex folder under the user's Documents, the executable's folder, ReadResource
 * beneath it, and yjtrestemp under %temp%. It creates folders that are missing, then runs the
 * login window. RunningInstance matches other processes first by name, then by executable path.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;

namespace LanriMex
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            
            //如果没有重复的Process
            Process ins = RunningInstance();
            if (ins == null)
            {
                // The handler only shows a generic message; it does not stop the runtime from
                // terminating the process.
                AppDomain.CurrentDomain.UnhandledException += new System.UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Microsoft.Win32.RegistryKey localkey = Microsoft.Win32.Registry.CurrentUser;
                // The Personal value of Shell Folders is the user's Documents folder. If it is
                // missing, DefaultRunPath is not assigned here.
                Microsoft.Win32.RegistryKey myreg = localkey.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders");
                if (myreg.GetValue("Personal") != null)
                {
                    string valuestr = myreg.GetValue("Personal") as string;
                    myreg.Close();
                    localkey.Close();
                    AppSetter.DefaultRunPath = valuestr + "\\LanriMex";
                   
                    if (!System.IO.Directory.Exists(
                        AppSetter.DefaultRunPath))
                    {

                        System.IO.Directory.CreateDirectory(AppSetter.DefaultRunPath);
                    }
                }
                AppSetter.SysPath = Application.ExecutablePath;
                // ExecutablePath includes the file name, so its parent folder is taken. For
                // example, C:\App\LanriMex.exe becomes C:\App.
                if (AppSetter.SysPath.IndexOf('.') > 0)
                {
                    AppSetter.SysPath = System.IO.Directory.GetParent(AppSetter.SysPath).FullName;
                }
                AppSetter.ResourcePath = string.Format("{0}\\ReadResource", AppSetter.SysPath);
                // The temp folder comes from the temp environment variable and is created if
                // absent.
                AppSetter.TmpSourcePath = string.Format("{0}\\yjtrestemp", System.Environment.GetEnvironmentVariable("temp"));
                if (!System.IO.Directory.Exists(AppSetter.TmpSourcePath))
                {
                    System.IO.Directory.CreateDirectory(AppSetter.TmpSourcePath);
                }
                Application.Run(new Form1());
            }
            else
                MessageBox.Show("你已经运行了该程序！");
            
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            MessageBox.Show("抱歉，您的操作没有能够完成，请再试一次或者联系软件提供商");
        }


        /// <summary>
        /// 判断是否有重复的Process
        /// </summary>
        /// <returns></returns>
        public static Process RunningInstance()
        {
            Process current = Process.GetCurrentProcess();
            Process[] processes = Process.GetProcessesByName(current.ProcessName);
            // Same-named processes are candidates, and the current one is skipped by Id. A match
            // also needs its main module path to equal this assembly's path, with forward slashes
            // turned into backslashes.
            foreach (Process process in processes)

                if (process.Id != current.Id)

                    if (Assembly.GetExecutingAssembly().Location.Replace("/", "\\") ==

                        process.MainModule.FileName)

                        return process;

            // null means no other instance was found, which lets Main continue.
            return null;

        }
    }
}
