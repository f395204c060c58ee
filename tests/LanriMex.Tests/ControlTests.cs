/*
 * Checks two parts of the client that need no login. First, MyFlashControl passes its own mouse
 * click and double click on as ButtonOnClick and ButtonOnDouleClieck, with itself as sender.
 * Second, AppSetter.SetFileAssociations writes the extension key, type description, icon and open
 * command under HKEY_CLASSES_ROOT.
 */
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace LanriMex.Tests
{
    public class ControlTests
    {
        [Fact]
        public void FlashControlRaisesClickAndDoubleClickToItsHost()
        {
            MyFlashControl flash = new MyFlashControl();
            string raised = "";
            flash.ButtonOnClick += (s, e) => raised += s == flash ? "单击" : "?";
            flash.ButtonOnDouleClieck += (s, e) => raised += s == flash ? "双击" : "?";
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
            // OnMouseClick and OnMouseDoubleClick are protected, so reflection raises them in turn
            // as a real click would. That yields 单击 then 双击; a wrong sender would add ? instead.
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(flash, new object[] { click });
            typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(flash, new object[] { click });
            Assert.Equal("单击双击", raised);
        }

        [Fact]
        public void SetFileAssociationsRegistersTheFileType()
        {
            AppSetter.SetFileAssociations("/opt/LanriMex/LanriMex.exe", ".ltkt", "LanriMex.Book", "课外读物", "/opt/LanriMex/book.ico");
            Assert.Equal("LanriMex.Book", Registry.ClassesRoot.OpenSubKey(".ltkt").GetValue(""));
            RegistryKey type = Registry.ClassesRoot.OpenSubKey("LanriMex.Book");
            Assert.Equal("课外读物", type.GetValue(""));
            Assert.Equal("/opt/LanriMex/book.ico", type.OpenSubKey("DefaultIcon").GetValue(""));
            // The open command quotes both the program path and %1, the file being opened.
            Assert.Equal("\"/opt/LanriMex/LanriMex.exe\" \"%1\"", type.OpenSubKey("shell\\open\\command").GetValue(""));
        }
    }
}
