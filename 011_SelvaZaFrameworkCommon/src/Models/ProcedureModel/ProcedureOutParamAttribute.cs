using System;

namespace SelvaZa.Framework.Common.Models.ProcedureModel
{
    /// <summary>
    /// 标记存储过程类中的输出参数(OUT、INOUT)
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class ProcedureOutParamAttribute : Attribute
    {
    }
}
