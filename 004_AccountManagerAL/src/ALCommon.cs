using SelvaZa.Framework.Common;
using AccountManager.TableModel.Model;

namespace AccountManager.AL
{
    /// <summary>
    /// Gives one shared ALCommon through Instance, which creates it on the first read and returns
    /// that same object afterward, so all callers share its DA and CommonSearch.
    /// </summary>
    public class ALCommon:ALBase
    {
        /// <summary>
        /// 单例实例
        /// </summary>
        private static ALCommon _Instance;

        /// <summary>
        /// 单例实例
        /// </summary>
        public static ALCommon Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new ALCommon();
                }
                return _Instance;
            }
        }
    }
}
