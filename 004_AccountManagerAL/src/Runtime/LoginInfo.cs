namespace AccountManager.Runtime
{
    /// <summary>
    /// 当前登录信息
    /// </summary>
    public static class LoginInfo
    {
        #region 字段
        /// <summary>
        /// 当前登录状态
        /// </summary>
        private static LoginInfoModel _LoginState;
        #endregion 字段

        /// <summary>
        /// 当前登录状态,未登录时为空
        /// </summary>
        public static LoginInfoModel LoginState
        {
            get { return _LoginState; }
        }

        /// <summary>
        /// 当前操作员Id,未登录时为空
        /// </summary>
        public static string OperatorId
        {
            get { return _LoginState == null ? null : _LoginState.OperatorId; }
        }

        /// <summary>
        /// 当前操作员是否为管理员
        /// </summary>
        public static bool IsManager
        {
            get { return _LoginState != null && _LoginState.IsManager; }
        }

        /// <summary>
        /// 设置登录信息
        /// </summary>
        /// <param name="model">登录信息</param>
        public static void SetLoginInfo(LoginInfoModel model)
        {
            _LoginState = model;
        }
    }
}
