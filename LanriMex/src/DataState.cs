namespace LanriMex
{
    /// <summary>
    /// AppSetter.State 的取值
    /// </summary>
    public class DataState
    {
        //已登录
        public const int Logged = 1;
    }
}
