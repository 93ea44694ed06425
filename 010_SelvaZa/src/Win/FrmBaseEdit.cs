/*
 * Edit dialog base that the caller opens once with EditFormArgs. OnLoad copies SetModel into the
 * controls through dcm before subclass Load handlers run. Save copies the controls into SaveModel,
 * clears Id if asked, and passes the model to SaveHandle. Only a successful result is kept and
 * closes the dialog. The form disposes itself afterwards, so each edit needs a new instance.
 */
using System;
using System.Windows.Forms;
using SelvaZa.Utils;
using SelvaZa.Utils.Helpers;

namespace SelvaZa.Win
{
    /// <summary>
    /// 编辑窗体基类
    /// 控件与实体字段的对应由 dcm（DCM）设置；ShowDialog(args) 打开时把 SetModel 显示到控件，
    /// 保存时把控件数据写入 SaveModel 并交给 SaveHandle，成功才关闭并返回其结果
    /// 本类不设 AutoScaleDimensions，由子类的设计器缩放一次（Mono 会在基类与子类的 InitializeComponent 中各缩放一次）
    /// </summary>
    public partial class FrmBaseEdit : FrmBase
    {
        /// <summary>
        /// Set only by a successful save; null means the dialog was closed without saving.
        /// </summary>
        private ApiResult _Result;

        public FrmBaseEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 打开窗体时的参数
        /// </summary>
        protected EditFormArgs Args { get; private set; }

        #region 打开

        /// <summary>
        /// 以对话框打开：返回保存的结果；取消时返回失败。关闭后窗体即释放
        /// （调用方不再用它；Mono 在终结未释放的模态窗体时会出错而终止程序）
        /// </summary>
        public ApiResult ShowDialog(EditFormArgs args)
        {
            // A null args becomes an empty one, so OnLoad and Save find no models or handler and
            // skip their work.
            Args = args ?? new EditFormArgs();
            _Result = null;
            try
            {
                ShowDialog();
            }
            finally
            {
                // After this the instance cannot be shown again; callers must create a new form
                // for each edit.
                Dispose();
            }
            // When a save succeeded, its own result is returned. Cancel, Esc or the close button
            // gives a failed result.
            return _Result ?? ApiResult.RetErr("已取消");
        }

        protected override void OnLoad(EventArgs e)
        {
            // 先显示要编辑的实体，子类的 Load 事件再做各自的初始化（如新增时的默认值）
            if (Args?.SetModel != null) dcm.SetObjectToControl(Args.SetModel);
            base.OnLoad(e);
        }

        #endregion

        #region 保存、取消

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Without a model or a handler, Save does nothing and the dialog stays open.
            if (Args?.SaveModel == null || Args.SaveHandle == null) return;
            try
            {
                // Conversion errors from the controls are shown as a bad format and keep the
                // dialog open; any other exception is not caught here.
                dcm.GetObjectByControl(Args.SaveModel);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                ShowMessage("数据格式不正确：" + ex.Message);
                return;
            }
            // When ClearId is set, the Id property is reset to its type's default before saving.
            if (Args.ClearId) ReflectionHelper.SetPropertyDefaultValue(Args.SaveModel, "Id");
            ApiResult r = Args.SaveHandle(Args.SaveModel);
            if (r)
            {
                _Result = r;
                DialogResult = DialogResult.OK;
                return;
            }
            // A null result falls back to a generic failure text.
            ShowMessage(r?.msg ?? "保存失败");
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        #endregion
    }
}
