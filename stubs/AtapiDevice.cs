// 替身（stand-in）：真正的 AtapiDevice 通过硬盘的 ATA 接口读取硬盘序列号，这里够不着那个设备。
// 本文件只提供调用方用到的 GetHddInfo(int).SerialNumber，序列号取自本机的 /etc/machine-id。
// 由 013_SelvaZaUtils 的项目编译进 SelvaZa.Utils.dll；README 的 "Stand-ins" 一节列出了它。
using System.IO;

namespace SelvaZa.Utils.Helpers
{
    /// <summary>
    /// 硬盘信息
    /// </summary>
    public class HardDiskInfo
    {
        /// <summary>
        /// 序列号
        /// </summary>
        public string SerialNumber { get; set; }
    }

    /// <summary>
    /// 硬盘设备（替身：以本机的 machine-id 作序列号）
    /// </summary>
    public static class AtapiDevice
    {
        /// <summary>
        /// 取得硬盘信息（替身只有一块“硬盘”，driveIndex 不起作用）
        /// </summary>
        /// <param name="driveIndex">硬盘序号</param>
        public static HardDiskInfo GetHddInfo(int driveIndex)
        {
            return new HardDiskInfo { SerialNumber = File.ReadAllText("/etc/machine-id").Trim() };
        }
    }
}
