/*
 * Role edit dialog; its designer binds one text box to RoleName.
 */
namespace SelvaZa.Win.MenuRole
{
    /// <summary>
    /// 角色（Sys_Role）的新增、编辑窗体
    /// </summary>
    public partial class FrmRoleEdit : FrmBaseEdit
    {
        public FrmRoleEdit()
        {
            InitializeComponent();
        }
    }
}
