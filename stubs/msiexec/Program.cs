// 替身：Windows Installer（msiexec.exe）不在此处。它不安装也不卸载任何东西，
// 只把启动它的参数作为一行追加到临时目录的 msiexec.txt
using System;
using System.IO;

namespace msiexec
{
    class Program
    {
        static void Main(string[] args)
        {
            // Exits with code 0 unless the log write throws, whereas msiexec returns a nonzero
            // code when it fails.
            File.AppendAllText(Path.Combine(Path.GetTempPath(), "msiexec.txt"), string.Join(" ", args) + Environment.NewLine);
        }
    }
}
