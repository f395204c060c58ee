using System;

namespace UninstallExample
{
    /// <summary>
    /// 代替 Windows Installer 执行卸载时的自定义操作：创建安装类 uninstall.uninstall 并调用 Uninstall，
    /// 删除当前用户开机启动项中的 LanriMex
    /// </summary>
    class Program
    {
        static void Main()
        {
            new uninstall.uninstall().Uninstall(null);
            Console.WriteLine("已删除开机启动项 LanriMex");
        }
    }
}
