/*
 * Tests the uninstaller in two ways. One starts the client under a runtime copy named LanriMex,
 * runs uninstall.exe, and expects the client to end and msiexec to be started with the removal
 * arguments, read back from msiexec.txt in the temp folder. The other expects Uninstall to delete
 * only the LanriMex value from the current user's Run key.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using Xunit;

namespace Uninstall.Tests
{
    public class UninstallTests
    {
        /// <summary>
        /// Starts an executable from the test output folder under the given runtime, with temp set
        /// to the test's temp path so that the child writes where the test reads.
        /// </summary>
        private static Process Start(string runtime, string exe)
        {
            ProcessStartInfo psi = new ProcessStartInfo(runtime, "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe) + "\"");
            psi.UseShellExecute = false;
            psi.EnvironmentVariables["temp"] = Path.GetTempPath();
            return Process.Start(psi);
        }

        /// <summary>
        /// Polls up to 200 times at 50 ms each, about ten seconds, then tests once more so that a
        /// success on the last pause still counts.
        /// </summary>
        private static bool Wait(Func<bool> condition)
        {
            for (int i = 0; i < 200 && !condition(); i++)
            {
                Thread.Sleep(50);
            }
            return condition();
        }

        [Fact]
        public void UninstallerEndsLanriMexAndStartsMsiexec()
        {
            //Mono 下 Environment.SystemDirectory 为空，MONO_IOMAP=all 时 "\msiexec.exe" 即 /msiexec.exe
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "msiexec.exe"), "/msiexec.exe", true);
            string record = Path.Combine(Path.GetTempPath(), "msiexec.txt");
            // Removing the record first keeps a file from an earlier run from satisfying the check
            // below.
            File.Delete(record);
            //Mono 以运行时文件的名字作进程名：用名为 LanriMex 的运行时副本启动客户端，进程名即 LanriMex
            string runtime = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName, "LanriMex");
            File.Copy(Process.GetCurrentProcess().MainModule.FileName, runtime);
            Process lanrimex = Start(runtime, "LanriMex.exe");
            // The client must be running under this name before the uninstaller looks for it.
            Assert.True(Wait(() => Process.GetProcessesByName("LanriMex").Length > 0));
            Process uninstaller = Start("mono", "uninstall.exe");
            Assert.True(uninstaller.WaitForExit(30000));
            Assert.True(lanrimex.WaitForExit(10000));
            Assert.True(Wait(() => File.Exists(record)));
            Assert.Equal("/x {DCAF35AF-9B92-44FC-A1C8-651A04DEC18D} /qr", File.ReadAllText(record).Trim());
            File.Delete("/msiexec.exe");
        }

        [Fact]
        public void UninstallRemovesTheLanriMexRunValueOnly()
        {
            RegistryKey run = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
            run.SetValue("LanriMex", "/opt/LanriMex/LanriMex.exe");
            run.SetValue("Other", "/opt/other");
            run.Close();
            new uninstall.uninstall().Uninstall(null);
            run = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
            Assert.Null(run.GetValue("LanriMex"));
            Assert.Equal("/opt/other", run.GetValue("Other"));
        }
    }
}
