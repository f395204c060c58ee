/*
 * Kills every running LanriMex process, then starts the system directory's msiexec to remove the
 * product by its code.
 */
using System;
using System.Diagnostics;
using Microsoft.Win32;
namespace uninstall
{
    class Program
    {
        static void Main(string[] args)
        {     
          
        Process[] processes = Process.GetProcessesByName("LanriMex");
       
       foreach (Process process in processes)
        {  try
           {
               process.Kill();
               // Wait until it has ended, so msiexec does not meet its files still in use.
               process.WaitForExit();
           }
           catch (InvalidOperationException)
           {
               // It had already exited.
           }
        }
        
        // The /qr switch shows a reduced UI.
        Process.Start(Environment.SystemDirectory+"\\msiexec.exe", "/x {DCAF35AF-9B92-44FC-A1C8-651A04DEC18D} /qr");
        }
    }
}
