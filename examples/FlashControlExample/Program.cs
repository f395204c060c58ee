/*
 * Shows a MyFlashControl filling a form, above a label that its click and double-click handlers
 * overwrite with the event and the time.
 */
using System;
using System.Windows.Forms;
using LanriMex;

namespace FlashControlExample
{
    /// <summary>
    /// MyFlashControl 的宿主示例：订阅单击和双击事件，在标签上显示收到的事件
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Form form = new Form();
            form.Text = "MyFlashControl 示例";
            Label label = new Label();
            label.Dock = DockStyle.Bottom;
            label.Text = "单击或双击上方的控件";
            MyFlashControl flash = new MyFlashControl();
            flash.Dock = DockStyle.Fill;
            flash.ButtonOnClick += delegate { label.Text = "单击 " + DateTime.Now.ToLongTimeString(); };
            flash.ButtonOnDouleClieck += delegate { label.Text = "双击 " + DateTime.Now.ToLongTimeString(); };
            // WinForms docks controls in reverse order of adding. Adding the Fill control first
            // lets the label claim its bottom strip before the rest is filled.
            form.Controls.Add(flash);
            form.Controls.Add(label);
            Application.Run(form);
        }
    }
}
