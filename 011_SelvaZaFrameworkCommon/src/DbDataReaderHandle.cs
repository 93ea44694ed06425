namespace SelvaZa.Framework.Common
{
    /// <summary>
    /// 逐列处理DataReader数据的委托
    /// </summary>
    /// <param name="colName">列名</param>
    /// <param name="colValue">列值</param>
    /// <param name="isLastCol">是否为该行的最后一列</param>
    public delegate void DbDataReaderHandle(string colName, object colValue, bool isLastCol);
}
