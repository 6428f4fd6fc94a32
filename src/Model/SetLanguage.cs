/*
 * Sets the current thread's UI culture, then reapplies the form type's localized resources. They
 * go to the form itself and to every field holding a control, tool-strip item or grid column, so
 * an open form switches language at once.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace RF.Model
{
    /// <summary>
    /// 切换界面语言
    /// </summary>
    class SetLanguage
    {
        /// <summary>
        /// 设置界面语言，并用窗体类型的资源（如 MainFrom.en-US.resx）刷新窗体和它的控件、菜单项
        /// </summary>
        /// <param name="lang">"en-US" 英文，"zh-CHS" 中文</param>
        /// <param name="form">窗体</param>
        /// <param name="formType">窗体类型</param>
        public static void SetLang(string lang, Form form, Type formType)
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(lang);
            // With no form, only the thread culture changes, which affects resources loaded later
            // on this thread.
            if (form == null)
            {
                return;
            }
            ComponentResourceManager resources = new ComponentResourceManager(formType);
            resources.ApplyResources(form, "$this");
            // 设计器里的控件、菜单项和表格列都是窗体的字段，按字段名取资源
            foreach (FieldInfo field in formType.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
            {
                // Resource keys are the field names, so renaming a designer field breaks its
                // localization.
                object value = field.GetValue(form);
                if (value is Control || value is ToolStripItem || value is DataGridViewColumn)
                {
                    resources.ApplyResources(value, field.Name);
                }
            }
        }
    }
}
