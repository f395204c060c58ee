/*
 * Starts external programs. RunFile lets any failure from Process.Start reach the caller, while
 * RunIE opens a URL in iexplore.exe and only logs a failure through Tools.Trace.
 */
using System;
using System.Diagnostics;

namespace LanriMex
{
    /// <summary>
    /// 启动外部程序
    /// </summary>
    public class Cmd
    {
        //运行文件，失败时抛出异常
        public static void RunFile(string fileName)
        {
            Process.Start(fileName);
        }

        //用浏览器打开地址
        public static void RunIE(string url)
        {
            try
            {
                Process.Start("iexplore.exe", url);
            }
            catch (Exception e)
            {
                Tools.Trace("打开浏览器失败：" + url + " " + e.Message);
            }
        }
    }
}
