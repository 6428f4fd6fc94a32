// Stand-in for the wireless receiver host (a device, which is not rebuilt): listens on 127.0.0.1 at the
// port of the program's TCP link and answers the commands that MainFrom sends, taking its sensors from
// a text file that it re-reads for each answer (see sensors.txt for the format). Pairing, adding and
// deleting sensors are written back to that file.
//   mono RfHost.exe sensors.txt [port]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace RfHost
{
    public class Sensor
    {
        public int No;
        public string Uuid;
        public string Ch0;
        public string Ch1;
        public string Volts;

        public override string ToString()
        {
            return No + " " + Uuid + " " + Ch0 + " " + Ch1 + " " + Volts;
        }
    }

    public class Host
    {
        private readonly string file;
        private readonly object fileLock = new object();

        public Host(string file)
        {
            this.file = file;
        }

        public List<Sensor> Read()
        {
            return File.ReadAllLines(file)
                .Select(l => l.Trim())
                .Where(l => l.Length > 0 && !l.StartsWith("#"))
                .Select(l => l.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                .Select(f => new Sensor { No = int.Parse(f[0]), Uuid = f[1], Ch0 = f[2], Ch1 = f[3], Volts = f[4] })
                .ToList();
        }

        private void Write(List<Sensor> sensors)
        {
            List<string> lines = File.ReadAllLines(file).Where(l => l.Trim().StartsWith("#")).ToList();
            lines.AddRange(sensors.Select(s => s.ToString()));
            File.WriteAllLines(file, lines);
        }

        /// <summary>The answer to one command: text lines ending in '\n', or the 128-frames of the readings.</summary>
        public byte[] Answer(string command)
        {
            lock (fileLock)
            {
                List<Sensor> all = Read();
                List<Sensor> paired = all.Where(s => s.No > 0).OrderBy(s => s.No).ToList();
                StringBuilder sb = new StringBuilder();
                if (command == "ReadDevInfo")
                {
                    sb.Append("HostOrder:1\nDevName:RF-Host\nDevChanelNO:1\nCurSlave:" + paired.Count + "\nInterval:45S\n");
                    foreach (Sensor s in paired)
                    {
                        sb.Append("S-" + s.No + "\nUUID-" + s.Uuid + "\nUpperAlert:40\nLowerAlert:0\nProbe-0-calib:0\nProbe-1-calib:0\nCorrect time:0\n");
                    }
                    sb.Append("end\n");
                }
                else if (command == "ReadDevRTC")
                {
                    sb.Append("Host RTC:" + DateTimeOffset.UtcNow.ToUnixTimeSeconds() % 45 + "s\n");
                }
                else if (command == "ReadRF_TEMP" || command == "ReadAllTEMP")
                {
                    return Frames(paired);
                }
                else if (command == "AddSlave")
                {
                    int next = all.Count == 0 ? 1 : all.Max(s => s.No) + 1;
                    foreach (Sensor s in all.Where(s => s.No == 0))
                    {
                        s.No = next++;
                        sb.Append("Add a slave-" + s.Uuid + "\n");
                    }
                    Write(all);
                }
                else if (command == "ExitAddSlave")
                {
                    sb.Append("Exit add slave to the device\n");
                }
                else if (command.StartsWith("AddSlaveByNO:"))
                {
                    string[] f = command.Substring(13).Split(',');
                    int no = int.Parse(f[0]);
                    Sensor known = all.FirstOrDefault(s => s.Uuid == f[1]);
                    if (paired.Any(s => s.No == no))
                    {
                        sb.Append("slave NO existed\n");
                    }
                    else if (known != null && known.No > 0)
                    {
                        sb.Append("slave UUID existed\n");
                    }
                    else
                    {
                        if (known == null)
                        {
                            known = new Sensor { Uuid = f[1], Ch0 = "OffLine", Ch1 = "-", Volts = "0" };
                            all.Add(known);
                        }
                        known.No = no;
                        Write(all);
                        sb.Append("Add success\n");
                    }
                }
                else if (command.StartsWith("DelSlaveByNO:"))
                {
                    int no = int.Parse(command.Substring(13));
                    Sensor s = paired.FirstOrDefault(x => x.No == no);
                    if (s == null)
                    {
                        sb.Append("slave " + no + " doesn't access into the device, check your device please\n");
                    }
                    else
                    {
                        s.No = 0;
                        Write(all);
                        sb.Append("slave " + no + " delete from the device\n");
                    }
                }
                return Encoding.ASCII.GetBytes(sb.ToString());
            }
        }

        /// <summary>
        /// One 28-byte frame a channel (128, 0, id, channel, volts, nine samples in quarter degrees), or a
        /// 6-byte frame (128, 1, id) for a sensor that is offline.
        /// </summary>
        private static byte[] Frames(List<Sensor> sensors)
        {
            List<byte> data = new List<byte>();
            foreach (Sensor s in sensors)
            {
                int id = int.Parse(s.Uuid);
                if (s.Ch0 == "OffLine")
                {
                    data.AddRange(new byte[] { 128, 1, (byte)(id & 255), (byte)(id >> 8), 0, 0 });
                    continue;
                }
                int volts = (int)Math.Round(double.Parse(s.Volts) * 100);
                string[] channels = s.Ch1 == "-" ? new[] { s.Ch0 } : new[] { s.Ch0, s.Ch1 };
                for (int ch = 0; ch < channels.Length; ch++)
                {
                    int raw = channels[ch] == "OverFlow" || channels[ch] == "OffLine" ? 0xFFFF : (int)Math.Round(double.Parse(channels[ch]) * 4);
                    data.AddRange(new byte[] { 128, 0, (byte)(id & 255), (byte)(id >> 8), (byte)ch, (byte)(volts & 255), (byte)(volts >> 8) });
                    for (int i = 0; i < 9; i++)
                    {
                        data.Add((byte)(raw & 255));
                        data.Add((byte)(raw >> 8));
                    }
                    data.AddRange(new byte[3]);
                }
            }
            return data.ToArray();
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            Host host = new Host(args[0]);
            int port = args.Length > 1 ? int.Parse(args[1]) : 8899;
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Receiver host stand-in on 127.0.0.1:" + port + " with " + args[0]);
            while (true)
            {
                Socket client = listener.AcceptSocket();
                new Thread(() => Serve(host, client)) { IsBackground = true }.Start();
            }
        }

        /// <summary>Reads commands, each ending in '>', and sends each answer in one write.</summary>
        public static void Serve(Host host, Socket client)
        {
            byte[] buffer = new byte[1024];
            StringBuilder pending = new StringBuilder();
            try
            {
                int n;
                while ((n = client.Receive(buffer)) > 0)
                {
                    pending.Append(Encoding.ASCII.GetString(buffer, 0, n));
                    string text = pending.ToString();
                    int end;
                    while ((end = text.IndexOf('>')) >= 0)
                    {
                        string command = text.Substring(0, end).Trim();
                        text = text.Substring(end + 1);
                        Console.WriteLine("> " + command);
                        byte[] answer = host.Answer(command);
                        if (answer.Length > 0)
                        {
                            client.Send(answer);
                        }
                    }
                    pending.Clear().Append(text);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            client.Close();
        }
    }
}
