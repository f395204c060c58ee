// 替身：DevComponents DotNetBar 的 Office2007Form 不在此处，这里是一个普通的 Form，只为让对话框能继承并打开
namespace DevComponents.DotNetBar
{
    public class Office2007Form : System.Windows.Forms.Form
    {
    }
}
