/*
 * Holds one sensor's identity, settings and latest text readings for its two channels as settable
 * properties, with no logic of its own.
 */
namespace RF.Model
{
    /// <summary>
    /// 传感器（从机）
    /// </summary>
    class Slave
    {
        public string Id { get; set; }
        public int Num { get; set; }
        public string NickName { get; set; }
        public double Upper { get; set; }
        public double Lower { get; set; }
        public int Calib1 { get; set; }
        public int Calib2 { get; set; }
        /// <summary>通道0的当前读数</summary>
        public string T1 { get; set; }
        /// <summary>通道1的当前读数</summary>
        public string T2 { get; set; }
    }
}
