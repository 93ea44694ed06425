/*
 * Records income or expense entries and lists the current month's entries in a grid. On load it
 * wires the account and type boxes to the shared cboxList lookup, then fills the grid. Both
 * buttons build a TConsume through SaveConsume and differ only in which ALJiZhangView method it
 * calls. Each successful save refills the grid.
 */
using System;
using System.Windows.Forms;
using AccountManager.AL;
using AccountManager.AL.Enums;
using AccountManager.TableModel.Model;

namespace AccountManager
{
    /// <summary>
    /// 记账页面
    /// </summary>
    public partial class JiZhangView : Form
    {
        private readonly ALJiZhangView _ALObj = new ALJiZhangView();

        public JiZhangView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 当窗口加载完毕
        /// </summary>
        private void JiZhangView_Load(object sender, EventArgs e)
        {
            // This must be set before BindConsumeData assigns DataSource, so that only the
            // designer columns appear, matched by DataPropertyName.
            dgv.AutoGenerateColumns = false;//禁止DataGridView自动生成列
            //账户、账目类型：输入后回车，在输入框下方的表格中选择
            ComboxListHelper.SetAccount(cboxList, txtAccount);
            //收入、支出共用一个账目类型输入框，不按类别过滤
            ComboxListHelper.SetConsumeType(cboxList, txtConsumeType, EnConsumeTypeCategory.None);
            BindConsumeData();
        }

        #region 记账

        private void btnShouRu_Click(object sender, EventArgs e)
        {
            SaveConsume(_ALObj.AddInConsume);
        }

        private void btnZhiChu_Click(object sender, EventArgs e)
        {
            SaveConsume(_ALObj.AddOutConsume);
        }

        /// <summary>
        /// 以界面上的值记一笔账：成功后刷新表格，失败时提示业务层的信息
        /// </summary>
        /// <param name="saveHandle">收入或支出</param>
        private void SaveConsume(EditFormHandle<TConsume> saveHandle)
        {
            TConsume model = new TConsume();
            // Ids come from each box's Tag, not its text; a null Tag becomes an empty string
            // through Convert.ToString.
            model.AccountId = Convert.ToString(txtAccount.Tag);
            model.ConsumeTypeId = Convert.ToString(txtConsumeType.Tag);
            model.ConsumeName = txtConsumeName.Text;
            //不是数字时发生额为0，由业务层提示
            decimal amount;
            decimal.TryParse(txtAmount.Text, out amount);
            model.Amount = amount;
            model.ConsumeDate = dtpConsumeDate.Value;
            model.Remark = txtRemark.Text;

            string errMsg;
            if (saveHandle(model, out errMsg))
            {
                BindConsumeData();
            }
            else
            {
                // errMsg holds whatever the called save method set through its out parameter.
                MessageBox.Show(this, errMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #endregion

        /// <summary>
        /// 表格显示本月的收支记录
        /// </summary>
        private void BindConsumeData()
        {
            DateTime monthStart = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            ALJiZhangView.ConsumeSearchModel serModel = new ALJiZhangView.ConsumeSearchModel();
            serModel.StartTime = monthStart;
            // For a 30-day month this is day 30 at 00:00, since monthStart carries no time part.
            serModel.EndTime = monthStart.AddMonths(1).AddDays(-1);
            dgv.DataSource = _ALObj.GetConsumeData(serModel);
        }
    }
}
