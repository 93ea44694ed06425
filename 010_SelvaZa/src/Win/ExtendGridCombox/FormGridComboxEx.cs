/*
 * Builds grid-dropdown settings for text boxes from configuration looked up by form name. The
 * configuration has main records matched to each text box by its control name, and column records
 * linked to a main record by MainId. InitCoBoxGrid turns each matching main record and its columns
 * into a ComboxGridArgs, passes it to the given ComboxGrid, and returns every settings object it
 * built. Text boxes with no main record or no columns are skipped.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using SelvaZa.Win.Extend;
using SelvaZa.Win.Controls;
using SelvaZa.Utils;
using SelvaZa.DBModel;
using SelvaZa.Utils.Helpers;

namespace SelvaZa.Win.ExtendGridCombox
{
    /// <summary>
    /// 从数据库中读取配置的ComBoxGrid
    /// </summary>
    public static class FormGridComboxEx
    {
        /// <summary>
        /// One static instance created when the class is first used and shared by every call.
        /// </summary>
        static readonly GridComboxBLL BLLObj = new GridComboxBLL();

        /// <summary>
        /// 初始化指定窗体中的ComBoxGrid，配置从数据库中读取
        /// </summary>
        /// <param name="frm"></param>
        /// <param name="coGrid">whole 程序集的唯一一个ComBoxGrid</param>
        public static ComboxGridArgs[] InitCoBoxGrid(this IFormContainer frm, ComboxGrid coGrid, params ArgInitCoBoxGrid[] args)
        {
            // The container's name is used as the form name, so the configuration lookup is keyed
            // by ContainerName.
            return InitCoBoxGrid(frm.ContainerName, coGrid, args);
        }

        /// <summary>
        /// 初始化指定窗体中的ComBoxGrid，配置从数据库中读取
        /// </summary>
        /// <param name="formName">窗体名</param>
        /// <param name="coGrid">whole 程序集的唯一一个ComBoxGrid</param>
        public static ComboxGridArgs[] InitCoBoxGrid(string formName, ComboxGrid coGrid, params ArgInitCoBoxGrid[] args)
        {
            ApiResult<RetGridCombox> r = BLLObj.GetConfig(formName);
            // ApiResult is tested as a bool here. A failed lookup returns null rather than an
            // empty array, so callers must check for null.
            if (!r)
                return null;
            List<ComboxGridArgs> list = new List<ComboxGridArgs>();
            List<Sys_GridCombox> mConfig = r.data.MainConfig;
            List<Sys_GridCombox_Column> cConfig = r.data.ColumnConfig;
            foreach (var item in args)
            {
                // Matching uses the text box control's Name. Find returns the first record, so any
                // later record with the same name is ignored.
                Sys_GridCombox mainConfig = mConfig.Find(s => s.TextBoxName == item.Txt.Name);
                if (mainConfig == null)
                    continue;
                if (cConfig == null)
                    continue;
                //查找匹配的列配置
                List<Sys_GridCombox_Column> cList = cConfig.FindAll(s => s.MainId == mainConfig.Id);
                if (cList == null || cList.Count == 0)
                    continue;
                DataGridViewAutoSizeColumnsMode autoSizeMode;
                // The stored string is parsed into the WinForms enum, and the return value of
                // StringToEnum is not checked.
                EnumHelper.StringToEnum(mainConfig.AutoSizeColumnsMode, out autoSizeMode);
                ComboxGridArgs cgArgs = new ComboxGridArgs()
                {
                    Columns = new ComboxGridColumn[cList.Count],
                    GetDataSourceHandle = item.GetDataSource,
                    IsAnyKeyShow = mainConfig.IsAnyKeyShow,
                    IsAutoSelected = mainConfig.IsAutoSelected,
                    IsSendTabKey = mainConfig.IsSendTabKey,
                    KeyPressMinlength = mainConfig.KeyPressMinlength,
                    MaxRowCount = mainConfig.MaxRowCount,
                    RetrunTagField = mainConfig.RetrunTagField,
                    ReturnTextField = mainConfig.ReturnTextField,
                    AutoSizeColumnsMode = autoSizeMode,
                    TxtBox = item.Txt

                };
                // Columns are filled in the order FindAll returned them, which is their order in
                // the column configuration list.
                int index = 0;
                foreach (Sys_GridCombox_Column col in cList)
                {
                    DataGridViewContentAlignment alignment;
                    EnumHelper.StringToEnum(col.Alignment, out alignment);

                    DgvColumnType columnTypr;
                    EnumHelper.StringToEnum(col.ColumnType, out columnTypr);

                    DataGridViewAutoSizeColumnMode autoSizeModeCol;
                    EnumHelper.StringToEnum(col.AutoSizeMode, out autoSizeModeCol);

                    cgArgs.Columns[index++] = new ComboxGridColumn()
                    {
                        ColumnCaption = col.ColumnCaption,
                        ColumnFiled = col.FiledName,
                        ColumnFormat = col.FormatStr,
                        ColumnWidth = col.ColumnWidth,
                        IsVisible = col.IsVisible,
                        Alignment = alignment,
                        AutoSizeMode = autoSizeModeCol,
                        ColumnType = columnTypr
                    };
                }
                // Each text box is passed in its own one-element array, so InitArgs runs once for
                // every matched text box rather than once for all of them.
                coGrid.InitArgs(new ComboxGridArgs[] { cgArgs });
                list.Add(cgArgs);
            }
            // The result is an empty array when args is empty or no text box matched.
            return list.ToArray();
        }
    }

    /// <summary>
    /// Pairs a text box with a callback that returns rows for a filter text. GetDataSource is
    /// copied into GetDataSourceHandle.
    /// </summary>
    public class ArgInitCoBoxGrid
    {
        /// <summary>
        /// 需要绑定ComBoxGrid 的文本框<br/>
        /// </summary>
        public EditText Txt { get; set; }

        /// <summary>
        /// 字段的列表数据源事件 参数格式为：[过滤文本]<br/>
        /// </summary>
        public Func<String, Object> GetDataSource { get; set; }
    }
}
