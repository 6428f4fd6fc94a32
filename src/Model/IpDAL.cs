/*
 * Sends a text command as ASCII bytes over a connected TCP socket. It returns an empty string on
 * success, or the exception message on failure, which is also written to the error log.
 */
using System;
using System.Net.Sockets;
using System.Text;

namespace RF.Model
{
    /// <summary>
    /// 网络接收主机的通讯
    /// </summary>
    class IpDAL
    {
        /// <summary>接收主机的TCP端口</summary>
        public const int port = 8899;

        /// <summary>
        /// 发送命令
        /// </summary>
        /// <returns>成功为空字符串，否则为错误信息</returns>
        public static string sendOrder(string order, Socket socket)
        {
            try
            {
                // Characters outside ASCII are sent as '?' bytes.
                byte[] data = Encoding.ASCII.GetBytes(order);
                socket.Send(data);
                return "";
            }
            catch (Exception ex)
            {
                PubMethod.saveError("网络命令发送异常", order + " " + ex.Message);
                return ex.Message;
            }
        }
    }
}
