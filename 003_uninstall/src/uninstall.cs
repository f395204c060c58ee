/*
 * Deletes the LanriMex value from the current user's Run key when Windows Installer uninstalls the
 * package, so the program stops launching at logon. Registry errors are ignored so that cleanup
 * cannot abort the removal.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Win32;
using System.Configuration.Install;


namespace uninstall
{
    [RunInstaller(true)]
    public class uninstall : Installer
    {
        private IContainer components;

        public uninstall()
        {
            InitializeComponent();
 
        }
        public override void Uninstall(System.Collections.IDictionary savedState)
        {

         
          
            try
            {
                RegistryKey rk1 = Registry.CurrentUser;
                // CreateSubKey opens the key for writing and creates it if it is absent.
                RegistryKey rsubkey1 = rk1.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");
                if (rsubkey1.GetValue("LanriMex") != null)
                {
                    rsubkey1.DeleteValue("LanriMex", false);
                }
                rsubkey1.Close();
                rk1.Close();
            }
            catch
            { }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
