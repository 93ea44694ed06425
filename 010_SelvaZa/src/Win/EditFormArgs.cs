using System;
using SelvaZa.Utils;

namespace SelvaZa.Win
{
    /// <summary>
    /// 编辑窗体（FrmBaseEdit.ShowDialog）的参数
    /// </summary>
    public class EditFormArgs
    {
        /// <summary>
        /// 保存：参数为已写入控件数据的 SaveModel，成功时窗体关闭并把结果返回给调用方；失败时提示其信息，窗体不关
        /// </summary>
        public Func<object, ApiResult> SaveHandle { get; set; }

        /// <summary>
        /// 保存时接收控件数据的实体
        /// </summary>
        public object SaveModel { get; set; }

        /// <summary>
        /// 打开时显示到控件的实体（新增时一般为空）
        /// </summary>
        public object SetModel { get; set; }

        /// <summary>
        /// 保存前清空 SaveModel 的 Id（新增时由数据库操作另给编号）
        /// </summary>
        public bool ClearId { get; set; }
    }
}
