namespace SelvaZa.Utils
{
    /// <summary>
    /// 操作结果：成功与否（可直接当 bool 判断）与提示信息
    /// </summary>
    public class ApiResult
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        protected bool _IsOK;

        /// <summary>
        /// 提示信息
        /// </summary>
        public string msg { get; set; }

        /// <summary>
        /// 成功为 true；null 为 false
        /// </summary>
        public static implicit operator bool(ApiResult r)
        {
            return r != null && r._IsOK;
        }

        #region 创建

        /// <summary>
        /// 成功
        /// </summary>
        public static ApiResult RetOK(string msg)
        {
            return new ApiResult { _IsOK = true, msg = msg };
        }

        /// <summary>
        /// 失败
        /// </summary>
        public static ApiResult RetErr(string msg)
        {
            return new ApiResult { _IsOK = false, msg = msg };
        }

        /// <summary>
        /// 成功，带数据
        /// </summary>
        public static ApiResult<T> RetOK<T>(T data, string msg)
        {
            return new ApiResult<T>(true, data, msg);
        }

        /// <summary>
        /// 失败，带数据（如出错的字段名）
        /// </summary>
        public static ApiResult<T> RetErr<T>(T data, string msg)
        {
            return new ApiResult<T>(false, data, msg);
        }

        #endregion
    }

    /// <summary>
    /// 带数据的操作结果
    /// </summary>
    public class ApiResult<T> : ApiResult
    {
        internal ApiResult(bool isOK, T data, string msg)
        {
            _IsOK = isOK;
            this.data = data;
            this.msg = msg;
        }

        /// <summary>
        /// 数据
        /// </summary>
        public T data { get; set; }
    }
}
