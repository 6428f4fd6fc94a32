/*
 * Shared static helpers. They append timestamped lines to the error, alarm and operation logs
 * under the configured FilePath, keep a running maximum, minimum and mean of readings per key,
 * collect real-time curve points, and parse and format readings and times. Curve points are added
 * under a lock on realData and file writes under logLock. The statistic dictionaries are public
 * and updated without a lock. Each log line is stamped with the current local time, through
 * addTime with an empty argument.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace RF.Model
{
    /// <summary>
    /// 公共方法：日志、统计、格式
    /// </summary>
    class PubMethod
    {
        /// <summary>
        /// Lets only one of the three log methods append at a time, so lines from concurrent
        /// callers are written one after another.
        /// </summary>
        private static readonly object logLock = new object();

        /// <summary>每个键的最大值、最小值、平均值和读数个数（通道0以UUID为键，通道1以UUID+"1"为键）</summary>
        public static Dictionary<string, double> dMax = new Dictionary<string, double>();
        public static Dictionary<string, double> dMin = new Dictionary<string, double>();
        public static Dictionary<string, double> dAvg = new Dictionary<string, double>();
        public static Dictionary<string, int> dCount = new Dictionary<string, int>();

        /// <summary>实时曲线的点（"时间-值"），以 UUID-CH0 / UUID-CH1 为键</summary>
        public static Dictionary<string, List<string>> realData = new Dictionary<string, List<string>>();

        /// <summary>
        /// 在 FilePath 下的日志文件末尾追加一行
        /// </summary>
        private static void appendLine(string file, string line)
        {
            // Any IO failure, such as a missing folder, is swallowed so logging never throws to
            // the caller, and that line is lost.
            try
            {
                lock (logLock)
                {
                    // FilePath is joined by plain concatenation, so it must end with a directory
                    // separator.
                    File.AppendAllText(Properties.Settings.Default.FilePath + file, line + Environment.NewLine);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 错误日志
        /// </summary>
        /// <param name="title">错误</param>
        /// <param name="where">位置或详细信息</param>
        public static void saveError(string title, string where)
        {
            appendLine("ErrorLog.txt", addTime("") + " " + title + " " + where);
        }

        /// <summary>
        /// 报警日志（CSV：时间,传感器,类型,详细）
        /// </summary>
        public static void saveAlarm(string sensor, string kind, string detail)
        {
            appendLine("AlarmLog.csv", addTime("") + "," + sensor + "," + kind + "," + detail);
        }

        /// <summary>
        /// 操作日志
        /// </summary>
        public static void saveOperateLog(string text)
        {
            appendLine("OperateLog.txt", addTime("") + " " + text);
        }

        public static double getMax(string key, double value)
        {
            // The first value for a key is stored as is, so the result is the largest value seen
            // so far, including this one.
            if (!dMax.ContainsKey(key) || value > dMax[key])
            {
                dMax[key] = value;
            }
            return dMax[key];
        }

        public static double getMin(string key, double value)
        {
            if (!dMin.ContainsKey(key) || value < dMin[key])
            {
                dMin[key] = value;
            }
            return dMin[key];
        }

        public static double getAvg(string key, double value)
        {
            // This is an incremental mean: with n counting this reading, avg becomes old + (value
            // − old)/n. For example, old avg 20 after one reading plus a new 26 gives n = 2 and 20
            // + 6/2 = 23.
            int n = dCount.ContainsKey(key) ? dCount[key] + 1 : 1;
            double avg = dAvg.ContainsKey(key) ? dAvg[key] : 0;
            dCount[key] = n;
            dAvg[key] = avg + (value - avg) / n;
            return dAvg[key];
        }

        /// <summary>
        /// 添加实时曲线的点
        /// </summary>
        /// <param name="key">UUID-CH0 或 UUID-CH1</param>
        /// <param name="value">时间-值</param>
        public static void addTemp(string key, string value)
        {
            // The existence check, the list creation and the append happen together under the
            // lock, so two callers can't both create a list for a new key.
            lock (realData)
            {
                if (!realData.ContainsKey(key))
                {
                    realData.Add(key, new List<string>());
                }
                realData[key].Add(value);
            }
        }

        /// <summary>
        /// 读数转成浮点数，"Exception" 等非数字为0
        /// </summary>
        public static float parseF(string value)
        {
            float f;
            // Text that fails to parse, including null, yields 0, the same as a real reading of 0;
            // parsing follows the current culture.
            return float.TryParse(value, out f) ? f : 0;
        }

        public static bool isEqual(string a, string b)
        {
            // A null or empty a is never equal, even when b is also empty.
            return !string.IsNullOrEmpty(a) && a.Equals(b);
        }

        public static bool isDouble(string value)
        {
            double d;
            return double.TryParse(value, out d);
        }

        public static bool isInteger(string value)
        {
            int i;
            return int.TryParse(value, out i);
        }

        /// <summary>
        /// 时间格式化为 yyyy/M/d HH:mm:ss，空字符串为当前时间
        /// </summary>
        public static string addTime(string time)
        {
            // A non-empty time that DateTime.Parse can't read throws FormatException.
            DateTime t = string.IsNullOrEmpty(time) ? DateTime.Now : DateTime.Parse(time);
            return t.ToString("yyyy/M/d HH:mm:ss");
        }

        /// <summary>
        /// 本轮剩余时间（分:秒）：主机阶段到第40秒，PC阶段到第45秒
        /// </summary>
        public static string colockTime(int idxtime)
        {
            // For example, idxtime 10 gives 30 seconds left, shown as "00:30", and idxtime 42
            // gives 3, shown as "00:03".
            int left = idxtime < 40 ? 40 - idxtime : 45 - idxtime;
            return (left / 60).ToString("00") + ":" + (left % 60).ToString("00");
        }

        /// <summary>
        /// 历史数据是否在最近24小时内
        /// </summary>
        /// <param name="now">当前时间</param>
        /// <param name="time">数据的时间</param>
        public static bool jisuan(string now, string time)
        {
            DateTime n, t;
            if (!DateTime.TryParse(now, out n) || !DateTime.TryParse(time, out t))
            {
                return false;
            }
            TimeSpan ts = n - t;
            // True only when time is not later than now and at most 24 hours earlier: 23.5 hours
            // back is true, one second ahead is false, and unparseable input gives false.
            return ts.TotalHours <= 24 && ts.TotalSeconds >= 0;
        }
    }
}
