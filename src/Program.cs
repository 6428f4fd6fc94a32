/*
 * Starts the WinForms application with MainFrom as its main window and routes failures into one
 * error dialog. Main sets the unhandled-exception mode and attaches the UI-thread and AppDomain
 * handlers before Run. Exceptions reaching either handler, or escaping Run into Main's catch, are
 * formatted by GetExceptionMsg and shown in a MessageBox.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace RF
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // SetUnhandledExceptionMode has to run before any window is created, which is why it
            // comes before Application.Run.
            try
            {

                //没有处理UI线程异常  
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);


                //处理UI线程异常  
                Application.ThreadException += Application_ThreadException;

                //处理非UI线程异常  
                AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Blocks until the main form closes.
                Application.Run(new MainFrom());
            }
            catch (Exception ex)
            {
                // No event args exist here, so the fallback text is empty.
                string str = GetExceptionMsg(ex, string.Empty);
                MessageBox.Show(str, @"System Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // The event args' text is used only when e.Exception is null.
            string str = GetExceptionMsg(e.Exception, e.ToString());
            MessageBox.Show(str, @"System Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // If ExceptionObject is not an Exception, the as-cast yields null and the event args'
            // text is reported instead.
            string str = GetExceptionMsg(e.ExceptionObject as Exception, e.ToString());
            MessageBox.Show(str, @"System Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>  
        /// 生成自定义异常消息  
        /// </summary>  
        /// <param name="ex">异常对象</param>  
        /// <param name="backStr">备用异常消息：当ex为null时有效</param>  
        /// <returns>异常字符串文本</returns>  
        static string GetExceptionMsg(Exception ex, string backStr)
        {
            // Builds the report between two banner lines: the current local time, then the type,
            // message and stack trace, or only the fallback text when ex is null.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine("****************************异常文本****************************");
            // DateTime.Now.ToString uses the current culture's date and time format.
            sb.AppendLine("【出现时间】：" + DateTime.Now.ToString());
            if (ex != null)
            {
                sb.AppendLine("【异常类型】：" + ex.GetType().Name);
                sb.AppendLine("【异常信息】：" + ex.Message);
                sb.AppendLine("【堆栈调用】：" + ex.StackTrace);
            }
            else
            {
                sb.AppendLine("【未处理异常】：" + backStr);
            }
            sb.AppendLine("***************************************************************");
            return sb.ToString();
        }
    }
}
