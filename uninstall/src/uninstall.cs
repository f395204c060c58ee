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
                RegistryKey currentUser = Registry.CurrentUser;
                // CreateSubKey opens the key for writing and creates it if it is absent.
                RegistryKey runKey = currentUser.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");
                if (runKey.GetValue("LanriMex") != null)
                {
                    runKey.DeleteValue("LanriMex", false);
                }
                runKey.Close();
                currentUser.Close();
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
