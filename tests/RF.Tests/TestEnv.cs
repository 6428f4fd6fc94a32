using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using RF.Model;
using RF.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RF.Tests
{
    /// <summary>
    /// One data folder for the whole run (XmlOperating reads FilePath once), the shared state reset
    /// before each test, private members of the forms called as their own events call them, and
    /// modal dialogs answered the way a user answers them.
    /// </summary>
    static class TestEnv
    {
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "rf-tests-" + Guid.NewGuid().ToString("N")) + "/";
        public static readonly StringWriter Spoken = new StringWriter();

        static TestEnv()
        {
            Directory.CreateDirectory(Folder);
            Settings.Default.FilePath = Folder;
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Console.SetOut(Spoken);
        }

        /// <summary>A fresh start: empty data folder with the three XML files, no shared state, Chinese, °C.</summary>
        public static void Reset()
        {
            foreach (string dir in Directory.GetDirectories(Folder))
            {
                Directory.Delete(dir, true);
            }
            foreach (string file in Directory.GetFiles(Folder))
            {
                File.Delete(file);
            }
            foreach (Type type in new[] { typeof(HostModel), typeof(PubMethod) })
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public))
                {
                    object value = field.GetValue(null);
                    if (value is IDictionary)
                    {
                        ((IDictionary)value).Clear();
                    }
                    else if (value is IList)
                    {
                        ((IList)value).Clear();
                    }
                }
            }
            HostModel.orderStr.Clear();
            HostModel.connType = 1;
            HostModel.currentIp = "";
            HostModel.currentSocket = null;
            HostModel.cuurentUser = null;
            HostModel.IsCalib = HostModel.isOpenNetSearch = HostModel.addFlag = false;
            HostModel.maxValue = float.MinValue;
            HostModel.minValue = float.MaxValue;
            Settings.Default.language = "zh";
            Settings.Default.unit = "C";
            Settings.Default.showCH = 0;
            Settings.Default.tempRange = 5;
            Settings.Default.initTemp = 0;
            Settings.Default.formNum = 0;
            Settings.Default.time2 = Settings.Default.time4 = Settings.Default.time6 = "";
            Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
            XmlOperating.CreateUserXML();
            XmlOperating.CreateXML();
            XmlOperating.CreateGroupXML();
            Spoken.GetStringBuilder().Clear();
        }

        /// <summary>
        /// The main form as Program.Main creates it, shown: its Load asks the system password (or
        /// the first admin's login), which is given. Its FormClosing (which ends the process) is
        /// left out.
        /// </summary>
        public static MainFrom NewMain()
        {
            MainFrom main = new MainFrom();
            main.FormClosing -= (FormClosingEventHandler)Delegate.CreateDelegate(typeof(FormClosingEventHandler), main, "MainFrom_FormClosing");
            using (Answer(form =>
            {
                if (form is PassForm)
                {
                    Find<TextBox>(form, "textBox1").Text = Settings.Default.password;
                }
                else
                {
                    User admin = HostModel.dicUser.Values.First();
                    Find<TextBox>(form, "textBox1").Text = admin.UserID;
                    Find<TextBox>(form, "textBox2").Text = admin.PassWord;
                }
                Click(form, "button1_Click");
            }))
            {
                main.Show();
            }
            return main;
        }

        /// <summary>Calls a method of the form by name; among overloads the one whose parameter types are the arguments' own.</summary>
        /// <summary>The host's answer to ReadDevInfo (through the host stand-in), line by line through parseData.</summary>
        public static void ReadDevInfo(MainFrom main, string sensors)
        {
            foreach (string line in Encoding.ASCII.GetString(Host(sensors).Answer("ReadDevInfo")).Split('\n').Where(l => l.Length > 0))
            {
                Call(main, "parseData", line);
            }
        }

        /// <summary>
        /// Starts the host stand-in on 127.0.0.1 at the program's port and connects to it as a user
        /// does: 连接主机, the IP typed, 连接. Returns when the host clock has started the cycle.
        /// </summary>
        public static TcpListener ConnectHost(MainFrom main, RfHost.Host host, List<string> messages = null)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, IpDAL.port);
            listener.Start();
            new Thread(() => RfHost.Program.Serve(host, listener.AcceptSocket())) { IsBackground = true }.Start();
            using (Dialogs dialogs = Answer(form =>
            {
                if (form is ConnForm && Find<TextBox>(form, "textBox1").Text == "")
                {
                    Find<TextBox>(form, "textBox1").Text = "127.0.0.1";
                    Click(form, "button2_Click");
                }
            }))
            {
                Click(main, "skinButton9_Click");
                Assert.True(WaitFor(() => Get<System.Windows.Forms.Timer>(main, "timer4").Enabled), "the host clock starts the cycle");
                if (messages != null)
                {
                    messages.AddRange(dialogs.Messages);
                }
            }
            return listener;
        }

        public static void Disconnect(TcpListener listener)
        {
            HostModel.currentSocket.Close();
            listener.Stop();
        }

        /// <summary>The host stand-in with these sensor lines ("number UUID CH0 CH1 volts").</summary>
        public static RfHost.Host Host(string sensors)
        {
            string file = Folder + "sensors.txt";
            File.WriteAllText(file, sensors);
            return new RfHost.Host(file);
        }

        /// <summary>A room with slots, shown in the cabinet view, the given sensors bound to its first A slots.</summary>
        public static void Cabinet(MainFrom main, string room, int slots, params string[] uuids)
        {
            GroupForm add = new GroupForm(1, "");
            add.main = main;
            Find<TextBox>(add, "textBox1").Text = room;
            Click(add, "button1_Click");
            GroupForm count = new GroupForm(3, "", room);
            count.main = main;
            Find<TextBox>(count, "textBox1").Text = slots + "";
            Click(count, "button1_Click");
            for (int i = 0; i < uuids.Length; i++)
            {
                GroupForm bind = new GroupForm(4, "A#" + (i + 1) + "#", room);
                bind.main = main;
                ComboBox box = Find<ComboBox>(bind, "comboBox1");
                box.SelectedIndex = HostModel.histotyList.Keys.ToList().IndexOf(uuids[i]);
                Click(bind, "button1_Click");
            }
        }

        /// <summary>The texts of a slot's boxes by their tags (T0, T1, T3, ...).</summary>
        public static Dictionary<string, TextBox> Slot(string uuid)
        {
            Panel panel = HostModel.dicA.Concat(HostModel.dicB).First(p => p.Key.EndsWith("#" + uuid)).Value;
            return panel.Controls.OfType<TextBox>().Where(t => t.Tag != null).ToDictionary(t => (string)t.Tag);
        }

        public static object Call(object target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Where(x => x.Name == method && x.GetParameters().Length == args.Length
                    && x.GetParameters().Select((p, i) => args[i] == null || p.ParameterType.IsInstanceOfType(args[i])).All(ok => ok))
                .OrderBy(x => x.GetParameters().Select((p, i) => args[i] != null && p.ParameterType == args[i].GetType() ? 0 : 1).Sum())
                .First();
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        public static void Click(object target, string handler)
        {
            Call(target, handler, target, EventArgs.Empty);
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Until disposed, every modal form that opens on this thread is handed to answer, and a
        /// message box is closed with its text kept in Messages.
        /// </summary>
        public static Dialogs Answer(Action<Form> answer = null)
        {
            return new Dialogs(answer);
        }

        public sealed class Dialogs : IDisposable
        {
            public readonly List<string> Messages = new List<string>();
            /// <summary>Answer message boxes with their first button (OK) instead of closing them.</summary>
            public bool Accept;
            private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };

            public Dialogs(Action<Form> answer)
            {
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                    {
                        // Mono's message box is a form that keeps its text in this field.
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        if (text != null)
                        {
                            Messages.Add((string)text.GetValue(form));
                            if (Accept)
                            {
                                ((Button[])form.GetType().GetField("buttons", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form))[0].PerformClick();
                            }
                            else
                            {
                                form.Close();
                            }
                        }
                        else if (answer != null && form.Modal)
                        {
                            answer(form);
                        }
                    }
                };
                timer.Start();
            }

            public void Dispose()
            {
                timer.Dispose();
            }
        }

        /// <summary>Runs the message loop until the condition holds or the time is up.</summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return condition();
        }
    }
}
