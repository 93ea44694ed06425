using System.Windows.Forms;

namespace SelvaZa.Win
{
    /// <summary>
    /// 控件的容器（一般为窗体）：按 ContainerName 从数据库读取它的表格列与 ComboxGrid 配置
    /// </summary>
    public interface IFormContainer
    {
        /// <summary>
        /// 容器名（配置表中的 FormName）
        /// </summary>
        string ContainerName { get; }

        /// <summary>
        /// 容器中的控件
        /// </summary>
        Control.ControlCollection Controls { get; }
    }
}
