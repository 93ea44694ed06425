using System;

namespace AccountManager.Runtime
{
    /// <summary>
    /// 登录信息实体
    /// </summary>
    public class LoginInfoModel
    {
        /// <summary>
        /// 登录名
        /// </summary>
        public string LoginName { get; set; }

        /// <summary>
        /// 登录时间
        /// </summary>
        public DateTime LoginTime { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 操作员Id
        /// </summary>
        public string OperatorId { get; set; }

        /// <summary>
        /// 是否为管理员(不由其它操作员创建的操作员)
        /// </summary>
        public bool IsManager { get; set; }
    }
}
