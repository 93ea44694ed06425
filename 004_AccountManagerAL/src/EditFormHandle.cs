namespace AccountManager.AL
{
    /// <summary>
    /// 子窗体提交数据的委托
    /// </summary>
    public delegate bool EditFormHandle<T>(T t, out string errMsg);
}
