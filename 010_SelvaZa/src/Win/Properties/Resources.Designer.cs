namespace SelvaZa.Win.Properties
{
    /// <summary>
    /// 强类型资源类：读取 Resources.resx 中的图像（资源名 SelvaZa.Win.Properties.Resources，见 SelvaZa.csproj）
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// 本类使用的 ResourceManager
        /// </summary>
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("SelvaZa.Win.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        #region 图像

        internal static System.Drawing.Bitmap add
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("add"); }
        }

        internal static System.Drawing.Bitmap edit
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("edit"); }
        }

        internal static System.Drawing.Bitmap delete
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("delete"); }
        }

        internal static System.Drawing.Bitmap refresh
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("refresh"); }
        }

        internal static System.Drawing.Bitmap exit
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("exit"); }
        }

        internal static System.Drawing.Bitmap search_32
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("search_32"); }
        }

        #endregion
    }
}
