// 替身：Flash 播放器（ActiveX 控件）不在此处，这里是一个空白的普通控件，不播放任何内容
namespace AxShockwaveFlashObjects
{
    /// <summary>
    /// Derives from Control, whereas the real generated wrapper derives from AxHost.
    /// </summary>
    public class AxShockwaveFlash : System.Windows.Forms.Control
    {
    }
}
