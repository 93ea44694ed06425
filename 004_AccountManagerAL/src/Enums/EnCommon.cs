namespace AccountManager.AL.Enums
{
    /// <summary>
    /// 消费账目类型
    /// </summary>
    public enum EnConsumeTypeCategory
    {
        /// <summary>
        /// Zero means no category chosen.
        /// </summary>
        None = 0,
        /// <summary>
        /// 公共类型
        /// </summary>
        GongGong = 1,
        /// <summary>
        /// 支出
        /// </summary>
        ZhiChu,
        /// <summary>
        /// 收入
        /// </summary>
        ShouRu
    }

    /// <summary>
    /// 账目类型
    /// </summary>
    public enum EnBalanceType
    {
        /// <summary>
        /// 支出
        /// </summary>
        ZhiChu = 1001,
        /// <summary>
        /// 收入
        /// </summary>
        ShouRu = 1002,
        /// <summary>
        /// 支出冲账
        /// </summary>
        ZhiChuChongZhang,
        /// <summary>
        /// 收入冲账
        /// </summary>
        ShouRuChongZhang,
        /// <summary>
        /// 对账支出
        /// </summary>
        DuizhangZhiChu,
        /// <summary>
        /// 对账收入
        /// </summary>
        DuiZhangShouRu,
        /// <summary>
        /// 转账支出
        /// </summary>
        ZhuanZhangZhiChu,
        /// <summary>
        /// 转账收入
        /// </summary>
        ZhuanZhangShouRu,
    }

    /// <summary>
    /// 字典键类型(TDictionary.DictKey)
    /// </summary>
    public enum EnDictKeyType
    {
        /// <summary>
        /// 收支类别
        /// </summary>
        ShouZhiLeiBie = 1,
        /// <summary>
        /// 账目类别
        /// </summary>
        ZhangMuLeiBie = 2
    }
}
