/*
 * Holds the state that every form reads and writes, as public static fields of one class with no
 * methods, so all forms see the same collections without passing them around. Most sensor
 * collections are keyed by sensor UUID, rooms by room name, and the receive-host collections by
 * other string keys. Because these are separate dictionaries, a key has to be added to each
 * dictionary that a form later reads by indexer, or that lookup throws KeyNotFoundException. The
 * fields live for the whole process and keep their contents until some code clears them.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

namespace RF.Model
{
    /// <summary>
    /// 各窗体共享的状态：传感器、机房、接收主机和管理员
    /// </summary>
    class HostModel
    {
        #region 传感器（以UUID为键）
        /// <summary>最近一次读数，如 "25.1,26.3&gt;" 或 "OffLine!&gt;"</summary>
        public static Dictionary<string, string> d = new Dictionary<string, string>();
        /// <summary>主机上报的传感器信息：编号,UUID,上限,下限,校准0,校准1,修正时间,</summary>
        public static Dictionary<string, string> dSlave = new Dictionary<string, string>();
        /// <summary>Slave.xml 中保存的传感器</summary>
        public static Dictionary<string, Slave> histotyList = new Dictionary<string, Slave>();
        /// <summary>传感器的显示名</summary>
        public static Dictionary<string, string> idName = new Dictionary<string, string>();
        /// <summary>电池电压</summary>
        public static Dictionary<string, string> bvs = new Dictionary<string, string>();
        /// <summary>运行时间（小时）</summary>
        public static Dictionary<string, string> times = new Dictionary<string, string>();
        /// <summary>静音的传感器</summary>
        public static Dictionary<string, bool> isCloseVol = new Dictionary<string, bool>();
        /// <summary>是否双通道</summary>
        public static Dictionary<string, bool> isExist = new Dictionary<string, bool>();
        /// <summary>有效读数次数</summary>
        public static Dictionary<string, int> valueCount = new Dictionary<string, int>();
        /// <summary>读数总次数</summary>
        public static Dictionary<string, int> totalCount = new Dictionary<string, int>();
        /// <summary>各通道（id-0、id-1）的异常次数</summary>
        public static Dictionary<string, int> excepCount = new Dictionary<string, int>();
        /// <summary>连续溢出次数</summary>
        public static Dictionary<string, int> firstExcp = new Dictionary<string, int>();
        /// <summary>连续掉线次数</summary>
        public static Dictionary<string, int> dataPass = new Dictionary<string, int>();
        /// <summary>各通道上次接受的读数（id-0、id-1），用于跳变过滤</summary>
        public static Dictionary<string, double> lastData = new Dictionary<string, double>();
        /// <summary>变化率的对比温度</summary>
        public static Dictionary<string, double> tempPass = new Dictionary<string, double>();
        /// <summary>本轮的异常状态，空字符串表示正常</summary>
        public static Dictionary<string, string> exceptions = new Dictionary<string, string>();
        /// <summary>配对时已通报的传感器</summary>
        public static Dictionary<string, string> adds = new Dictionary<string, string>();
        #endregion

        #region 机房与机柜
        /// <summary>机房名 → 机柜位（TAG、NUM、UUID）</summary>
        public static Dictionary<string, List<Dictionary<string, string>>> groupDic = new Dictionary<string, List<Dictionary<string, string>>>();
        /// <summary>机房概貌中的机房方块</summary>
        public static Dictionary<string, Panel> adminPanel = new Dictionary<string, Panel>();
        /// <summary>机房本轮是否已报警</summary>
        public static Dictionary<string, bool> isAlarm = new Dictionary<string, bool>();
        /// <summary>机柜A、B两排的传感器方块（TAG#NUM#UUID为键）</summary>
        public static Dictionary<string, Panel> dicA = new Dictionary<string, Panel>();
        public static Dictionary<string, Panel> dicB = new Dictionary<string, Panel>();
        /// <summary>可调整位置的传感器方块</summary>
        public static Dictionary<string, Panel> dPanel = new Dictionary<string, Panel>();
        #endregion

        #region 曲线
        /// <summary>数据中心每轮的时间标签</summary>
        public static Dictionary<string, string[]> Xtime = new Dictionary<string, string[]>();
        public static List<string> curveNameList = new List<string>();
        /// <summary>
        /// Starts at the lowest possible float, so keeping the larger of it and a reading always
        /// takes the first reading: with a first reading of 25.1, maxValue becomes 25.1. Resetting
        /// it to 0 instead would break this when every reading is below zero, because 0 would then
        /// stay as the maximum.
        /// </summary>
        public static float maxValue = float.MinValue;
        /// <summary>
        /// Mirrors maxValue: it starts at the highest float, so keeping the smaller of it and a
        /// reading takes the first reading. Until any reading arrives, minValue is greater than
        /// maxValue, so maxValue - minValue is negative at that point.
        /// </summary>
        public static float minValue = float.MaxValue;
        /// <summary>实时曲线的点，与 PubMethod.realData 是同一个集合</summary>
        public static Dictionary<string, List<string>> realData = PubMethod.realData;
        #endregion

        #region 接收主机
        /// <summary>1 串口，2 网络</summary>
        public static int connType = 1;
        /// <summary>主机名 → 串口名</summary>
        public static Dictionary<string, string> dHost = new Dictionary<string, string>();
        /// <summary>
        /// Removing an entry here only drops it from the dictionary. It does not close or dispose
        /// the Socket that the entry held.
        /// </summary>
        public static Dictionary<string, Socket> socketDic = new Dictionary<string, Socket>();
        /// <summary>
        /// Arrays are reference types, so writing into a buffer fetched from here also changes the
        /// array stored under that key.
        /// </summary>
        public static Dictionary<string, byte[]> byteDic = new Dictionary<string, byte[]>();
        public static Dictionary<string, Host> hostDic = new Dictionary<string, Host>();
        public static Dictionary<string, List<string>> netSlaves = new Dictionary<string, List<string>>();
        public static Dictionary<string, int> rtcDic = new Dictionary<string, int>();
        public static string currentIp = "";
        /// <summary>
        /// Null until some code assigns it, so code that reads it must handle the case where there
        /// is no current socket yet.
        /// </summary>
        public static Socket currentSocket;
        public static List<string> slaveList = new List<string>();
        public static List<string> coms = new List<string>();
        public static List<string> orderList = new List<string>();
        public static List<string> ordersNo = new List<string>();
        public static StringBuilder orderStr = new StringBuilder();
        /// <summary>
        /// These flags all start false. Since the class has no methods, only code outside this
        /// class changes them.
        /// </summary>
        public static bool isOpenNetSearch = false;
        public static bool isOver = false;
        public static bool addFlag = false;
        public static bool refresh = false;
        public static bool IsCalib = false;
        public static int leastTime = 0;
        public static int totalTime = 0;
        #endregion

        #region 管理员
        public static Dictionary<string, User> dicUser = new Dictionary<string, User>();
        /// <summary>
        /// Null until a user is assigned, so reading a member of cuurentUser before then throws
        /// NullReferenceException.
        /// </summary>
        public static User cuurentUser;
        #endregion
    }
}
