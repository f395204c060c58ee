// 替身：客户端的升级程序不在此处。它不升级任何东西，只在临时目录（环境变量 temp，客户端把它下载到这里）写下 ltkyjtupdate.txt，记下它运行过
using System;
using System.IO;

namespace ltkyjtupdate
{
    class Program
    {
        static void Main()
        {
            File.WriteAllText(Path.Combine(Environment.GetEnvironmentVariable("temp"), "ltkyjtupdate.txt"), "升级程序运行于 " + DateTime.Now);
        }
    }
}
