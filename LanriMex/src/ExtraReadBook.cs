namespace LtkPBaseLib
{
    /// <summary>
    /// 课外读物（AppSetter.ReadBook 的类型）
    /// </summary>
    public class ExtraReadBook
    {
    }
}
