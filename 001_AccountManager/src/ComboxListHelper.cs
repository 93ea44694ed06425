/*
 * Lets a TextBox pick an account or a consume type from a ComboxList grid. Each setup method
 * defines the grid columns for that text box, turns the list on for it, and adds an Enter-key
 * handler. The handler refills the grid from a single shared ALComboxListHelper query, using the
 * text typed so far.
 */
using AccountManager.AL;
using AccountManager.AL.Enums;
using log4net;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using SelvaZa.Framework.WinCommon.Components;

namespace AccountManager
{
    public class ComboxListHelper
    {
        /// <summary>
        /// One static data-access instance serves every text box set up through this class.
        /// </summary>
        private static ALComboxListHelper ALObj = new ALComboxListHelper();

        //条件选择：账户
        public static void SetAccount(ComboxList cboxList,TextBox tb)
        {
            ComBoxListColumn[] columns = { new ComBoxListColumn(){ FieldCaption="账户名称",FieldName="ActName",IsReturnText=true},
                                             new ComBoxListColumn(){ FieldCaption="余额",FieldName="Balance"},
                                             new ComBoxListColumn(){ FieldCaption="Id",FieldName="Id",IsReturnTag=true,IsVisible=false}};

            cboxList.SetColumns(tb, columns);
            cboxList.SetIsUse(tb, true);

            // No query runs while the user types; only Enter does, and it reads tb.Text at that
            // moment as the filter.
            tb.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Return)
                {
                    cboxList.GridViewDataSource = ALObj.GetAccountData(tb.Text);
                }
            };
        }

        //条件选择：消费类型
        public static void SetConsumeType(ComboxList cboxList, TextBox tb, EnConsumeTypeCategory typeCategory)
        {
            ComBoxListColumn[] columns = { new ComBoxListColumn(){ FieldCaption="类型名称",FieldName="TypeName",IsReturnText=true},
                                             new ComBoxListColumn(){ FieldCaption="助记码",FieldName="TypeNamePY"},
                                             new ComBoxListColumn(){ FieldCaption="资金类型",FieldName="CategoryName"},
                                             new ComBoxListColumn(){ FieldCaption="Id",FieldName="Id",IsReturnTag=true,IsVisible=false}};

            cboxList.SetColumns(tb, columns);
            cboxList.SetIsUse(tb, true);

            tb.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Return)
                {
                    // The closure captures typeCategory, so every later Enter in this box filters
                    // with the category passed at setup.
                    cboxList.GridViewDataSource = ALObj.GetConsumeType(tb.Text, typeCategory);
                }
            };
        }
    }
}
