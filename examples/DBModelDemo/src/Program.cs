/*
 * Command-line program that works on one account row through DbContext. It reads the account by
 * name, then either inserts it with the amount as its opening balance or adds the amount to its
 * balance. It then inserts a TConsume row copying the account's Id, name and changed balance, so
 * that row must be built after the account is saved. Last, it re-reads the account by Id and
 * prints it, followed by its TConsume rows ordered by AddTime.
 */
using System;
using System.Configuration;
using System.Linq;
using SelvaZa.AccountManager.DBModel;
using SelvaZa.DbCore;

namespace DBModelDemo
{
    static class Program
    {
        /// <summary>
        /// 示例程序：按名称取账户（没有时新建），记一笔发生额（正数为收入，负数为支出）并改账户余额，
        /// 再按条件读回账户与它的收支记录
        /// </summary>
        /// <param name="args">账户名称 发生额</param>
        static int Main(string[] args)
        {
            decimal amount;
            // decimal.TryParse here uses the current culture, so "12.5" or "-3" parse; an
            // unparseable amount or a missing argument ends with exit code 1.
            if (args.Length < 2 || !decimal.TryParse(args[1], out amount))
            {
                Console.Error.WriteLine("用法: mono DBModelDemo.exe 账户名称 发生额");
                return 1;
            }
            DbContext db = new DbContext(ConfigurationManager.ConnectionStrings["SelvaZaAccountManager"].ConnectionString);
            string name = args[0];

            // FirstOrDefault gives null when no account has this name, and that picks the insert
            // branch.
            TAccount account = db.Query(db.CreateQuery<TAccount>().WhereAnd(s => s.AccountName == name)).ToList(true).FirstOrDefault();
            if (account == null)
            {
                // A new account's balance is the amount itself; for example, -20 opens the account
                // at -20.
                account = new TAccount { AccountName = name, Balance = amount, AddTime = DateTime.Now };
                db.Insert(account);
            }
            else
            {
                account.Balance += amount;
                account.LastTime = DateTime.Now;
                db.Update(account);
            }
            //收支类别与记账程序的字典相同：1001 支出，1002 收入
            bool isIncome = amount >= 0;
            db.Insert(new TConsume
            {
                ConsumeDate = DateTime.Now, AccountId = account.Id, AccountName = account.AccountName,
                Amount = amount, Balance = account.Balance, IsIncome = isIncome,
                BalanceTypeId = isIncome ? 1002 : 1001, BalanceTypeName = isIncome ? "收入" : "支出", AddTime = DateTime.Now
            });

            string id = account.Id;
            // Single throws if the Id matches no row or more than one.
            TAccount back = db.Query(db.CreateQuery<TAccount>().WhereAnd(s => s.Id == id)).ToList(false).Single();
            Console.WriteLine("账户: " + back.AccountName + "  余额: " + back.Balance);
            var qc = db.CreateQuery<TConsume>().WhereAnd(s => s.AccountId == id).OrderBy(s => s.AddTime);
            foreach (TConsume consume in db.Query(qc).ToList(false))
                Console.WriteLine(consume.ConsumeDate.ToString("yyyy-MM-dd HH:mm:ss") + "  " + consume.BalanceTypeName + "  " + consume.Amount + "  余额 " + consume.Balance);
            return 0;
        }
    }
}
