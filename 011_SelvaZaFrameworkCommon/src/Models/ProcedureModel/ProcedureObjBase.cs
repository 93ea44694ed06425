/*
 * Maps a derived class onto a stored-procedure call by reflection. ToString gives the procedure
 * name from the runtime class name, and GetProcParamObj turns every public, readable and writable,
 * non-indexer property into a name-to-value pair. The caller builds DbParameters from those pairs
 * and calls SetOutParam before executing, so that parameters whose property carries
 * ProcedureOutParamAttribute become InputOutput. After executing, the caller calls
 * SetOutParamValue to copy those parameters' values back into the properties. Parameter names are
 * matched to properties without their leading '@', '?' or ':' and without regard to case.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;

namespace SelvaZa.Framework.Common.Models.ProcedureModel
{
    /// <summary>
    /// 存储过程类的基类
    /// 类名为 Proc_存储过程名(BuildCode生成的形式),每个公共属性为一个同名参数,
    /// 标记了[ProcedureOutParam]的属性为输出参数,执行后取回其值
    /// </summary>
    public abstract class ProcedureObjBase
    {
        /// <summary>
        /// 生成代码时类名的前缀
        /// </summary>
        private const string _ClassPrefix = "Proc_";

        /// <summary>
        /// 参数名前可能带的符号
        /// </summary>
        private static readonly char[] _ParamSigns = new char[] { '@', '?', ':' };

        #region 存储过程名与参数
        /// <summary>
        /// 返回存储过程名(类名去掉Proc_前缀)
        /// </summary>
        public override string ToString()
        {
            // GetType returns the most derived class, so a class Proc_GetUser yields "GetUser"; a
            // name without the prefix is returned unchanged.
            string procName = this.GetType().Name;
            if (procName.StartsWith(_ClassPrefix))
            {
                procName = procName.Substring(_ClassPrefix.Length);
            }
            return procName;
        }

        /// <summary>
        /// 取存储过程的参数:属性名 - 属性值(空值为DBNull)
        /// </summary>
        /// <returns>参数名与值</returns>
        public Dictionary<string, object> GetProcParamObj()
        {
            Dictionary<string, object> paramDict = new Dictionary<string, object>();
            foreach (PropertyInfo pi in GetParamProperties())
            {
                object value = pi.GetValue(this, null);
                // Null property values become DBNull.Value so the provider sends SQL NULL; keys
                // are bare property names with no parameter sign.
                paramDict.Add(pi.Name, value ?? DBNull.Value);
            }
            return paramDict;
        }

        /// <summary>
        /// 把输出属性对应的参数设为输入输出参数
        /// </summary>
        /// <param name="dbParams">已按GetProcParamObj生成的参数</param>
        public void SetOutParam(ref DbParameter[] dbParams)
        {
            if (dbParams == null) return;
            foreach (DbParameter dbParam in dbParams)
            {
                // A parameter with no matching marked property keeps the direction it already had.
                PropertyInfo pi = GetOutProperty(dbParam.ParameterName);
                if (pi != null)
                {
                    // InputOutput rather than Output, so the property's current value is still
                    // sent in as well as read back.
                    dbParam.Direction = ParameterDirection.InputOutput;
                }
            }
        }

        /// <summary>
        /// 执行后把输出参数的值写回对应属性
        /// </summary>
        /// <param name="dbParams">执行过的参数</param>
        public void SetOutParamValue(DbParameter[] dbParams)
        {
            if (dbParams == null) return;
            foreach (DbParameter dbParam in dbParams)
            {
                // Only non-Input parameters are read back, so this relies on SetOutParam, or the
                // caller, having set the direction before execution.
                if (dbParam.Direction == ParameterDirection.Input) continue;
                PropertyInfo pi = GetOutProperty(dbParam.ParameterName);
                if (pi == null) continue;

                object value = dbParam.Value;
                // For an int? property propType is int; for any non-Nullable type it is the
                // property type itself.
                Type propType = Nullable.GetUnderlyingType(pi.PropertyType) ?? pi.PropertyType;
                if (value == null || value == DBNull.Value)
                {
                    // 空值不能写入不可为空的值类型
                    if (pi.PropertyType.IsValueType && propType == pi.PropertyType) continue;
                    value = null;
                }
                else if (value.GetType() != propType)
                {
                    // Provider values of another type are converted, e.g. decimal to int;
                    // Convert.ChangeType throws if the value cannot be converted.
                    value = Convert.ChangeType(value, propType);
                }
                pi.SetValue(this, value, null);
            }
        }
        #endregion

        #region 辅助方法
        /// <summary>
        /// 取作为参数的属性(可读写的公共属性)
        /// </summary>
        private List<PropertyInfo> GetParamProperties()
        {
            List<PropertyInfo> list = new List<PropertyInfo>();
            foreach (PropertyInfo pi in this.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // The same filter serves both input parameters and output lookup, so an output
                // property must also be readable and writable.
                if (pi.CanRead && pi.CanWrite && pi.GetIndexParameters().Length == 0)
                {
                    list.Add(pi);
                }
            }
            return list;
        }

        /// <summary>
        /// 按参数名(可带参数符号)取标记为输出的属性
        /// </summary>
        private PropertyInfo GetOutProperty(string paramName)
        {
            if (string.IsNullOrEmpty(paramName)) return null;
            // TrimStart removes every leading sign, so "@Total" and ":Total" both look for Total.
            string propName = paramName.TrimStart(_ParamSigns);
            foreach (PropertyInfo pi in GetParamProperties())
            {
                // The case-insensitive match means "@total" still finds property Total; the
                // properties are rescanned on each lookup.
                if (pi.Name.Equals(propName, StringComparison.OrdinalIgnoreCase)
                    && Attribute.IsDefined(pi, typeof(ProcedureOutParamAttribute)))
                {
                    return pi;
                }
            }
            return null;
        }
        #endregion
    }
}
