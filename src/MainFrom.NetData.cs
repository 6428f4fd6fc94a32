/*
 * Decodes a buffer of received bytes into per-unit voltages, offline notices and timed temperature
 * samples. It then charts the temperatures on hslCurve1 and passes each result to parseData as a
 * line of text. DealNetData walks the buffer record by record into three local dictionaries. It
 * then switches to the UI thread with Invoke to update the chart, the HostModel time labels, the
 * axis bounds and the curve names. After Invoke returns it starts one thread per text line.
 * Dispose releases the form's designer components.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Timers;
using System.Threading;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using System.Speech.Synthesis;
using CCWin;
using System.Linq;
using RF.Model;


namespace RF
{
    public partial class MainFrom :CCSkinMain
    {
        /// <summary>
        /// mydata must be a List&lt;byte&gt;. The list is consumed in place and the loop only ends
        /// at Count 0, so the caller's list is empty on return.
        /// </summary>
        private void DealNetData(Object mydata)
        {
            List<byte> example = mydata as List<byte>;

            //腔盒电压集合
            Dictionary<string, string> BtArray = new Dictionary<string, string>();
            //腔盒离线集合
            Dictionary<string, string> offLine = new Dictionary<string, string>();
            //腔盒电腔温度
            Dictionary<string, Dictionary<string, Dictionary<string, string>>> dqdNameAndtimeAndTempArray = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();



            // Every sample time is an offset back from this batch time. ParseExact throws if cTime
            // does not match the pattern.
            DateTime nowTime = DateTime.ParseExact(cTime, "yyyy/M/d HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);
            while (example.Count > 0)
            {
                // A data record is 28 bytes: 0x80 0x00, then the unit number in bytes 2-3 (low
                // byte first), the sensor number in byte 4, the voltage in bytes 5-6 and nine
                // temperature words in bytes 7-24. The length test comes first, so the header is
                // only read when the whole record is present.
                if (example.Count >= 28 && example[0] == 0x80 && example[1] == 0x00)
                {
                    string dqdname = (example[2] + (example[3] * 256)).ToString();
                    string tempNumber = (example[4]).ToString();
                    // Voltage is in hundredths: bytes 0x10, 0x27 give 16 + 39*256 = 10000, shown
                    // as 100.
                    string voltage = (((example[5] + (example[6] * 256)) / 100.00)).ToString();
                    if (BtArray.ContainsKey(dqdname))
                    {
                        // The last voltage seen for a unit in this buffer wins.
                        BtArray.Remove(dqdname);
                        BtArray.Add(dqdname, voltage);
                    }
                    else
                    {
                        BtArray.Add(dqdname, voltage);
                    }
                    Dictionary<string, string> timeAndTempArray = new Dictionary<string, string>();

                    // The odd offsets 7, 9 ... 23 give nine samples. They are stamped 45, 40 ... 5
                    // seconds before the batch time, so the newest sample sits 5 seconds before
                    // cTime.
                    int time = 45;

                    for (int i = 0; i < 24; i++)
                    {
                        if (i <= 6) { continue; }
                        if (i % 2 == 1)
                        {
                            string temp = "";
                            // Each reading is two little-endian bytes in quarter steps, so raw 100
                            // gives 25. Any result above 1024, 6144 included, is stored as the
                            // text Exception instead of a number.
                            if ("6144".Equals(((example[i] + (example[i + 1] * 256)) * 0.25).ToString()) || (example[i] + (example[i + 1] * 256)) * 0.25 > 1024)
                            {
                                temp = "Exception";
                            }
                            else
                            {
                                temp = ((example[i] + (example[i + 1] * 256)) * 0.25).ToString();
                            }
                            
                            DateTime timeTemp = nowTime.AddSeconds(-time);
                            // The nine times differ by 5 seconds, so no key repeats within one
                            // record.
                            timeAndTempArray.Add(timeTemp.ToString("yyyy/M/d HH:mm:ss"), temp);
                            time = time - 5;
                        }
                    }


                    Dictionary<string, Dictionary<string, string>> dqdNameAndTimeAndTemp = new Dictionary<string, Dictionary<string, string>>();
                    if (dqdNameAndtimeAndTempArray.ContainsKey(dqdname))
                    {
                        // The same unit and sensor number twice in one buffer keep the last record.
                        dqdNameAndtimeAndTempArray[dqdname][tempNumber] = timeAndTempArray;
                    }
                    else
                    {
                        dqdNameAndTimeAndTemp.Add(tempNumber, timeAndTempArray);
                        dqdNameAndtimeAndTempArray.Add(dqdname, dqdNameAndTimeAndTemp);
                    }
                    // Removes the whole record, including bytes 25-27, which are never read.
                    example.RemoveRange(0, 28);


                }
                else if (example.Count >= 6 && example[0] == 0x80 && example[1] == 0x01)
                {
                    // A 6-byte offline record carries the unit number in bytes 2-3. Bytes 4-5 are
                    // not read.
                    string bhName = (example[2] + (example[3] * 256)).ToString();
                    // One buffer reporting the same unit offline twice gives one notice.
                    offLine[bhName] = bhName+" OffLine!>";
                    example.RemoveRange(0, 6);


                }
                else if (example.Count >= 4 && example[0] == 0x80 && example[1] == 0x02)
                {
                    // A 4-byte 0x80 0x02 record holds nothing used here and is skipped.
                    example.RemoveRange(0, 4);

                }
                else {
                    // An unknown header, or a record shorter than its type needs, drops the rest
                    // of the buffer, which also ends the loop.
                    example.Clear();
                }

            }


            //电压
            List<string> ssPowerList = new List<string>();
            if (BtArray.Count > 0)
            {

                foreach (string id in BtArray.Keys)
                {
                    // Unit 12 at 100 volts gives BV-12:100V.
                    ssPowerList.Add("BV-"+id + ":" + BtArray[id]+"V");
                }

            }

            //温度
            List<string> ssTempsList = new List<string>();

            //曲线数据集
            Dictionary<string, float[]> ywdata = new Dictionary<string, float[]>();
            // Xtime, the axis range, curveNameList, the curves and comboBox3 are used on the UI
            // thread only, so batches handled on two threads at once do not race.
            this.Invoke(new EventHandler(delegate
            {
                foreach (string id in dqdNameAndtimeAndTempArray.Keys)
                {
                    if (dqdNameAndtimeAndTempArray[id] != null)
                    {
                        // A unit with one sensor gives one curve named unit-sensor, such as 12-1.
                        if (dqdNameAndtimeAndTempArray[id].Keys.Count == 1)
                        {

                            foreach (string tempNumber in dqdNameAndtimeAndTempArray[id].Keys)
                            {
                                string name = id + "-"+tempNumber;
                                Dictionary<string, string> timeAndTemp = dqdNameAndtimeAndTempArray[id][tempNumber];

                                List<string> tempList = timeAndTemp.Values.ToList();
                                List<string> time = timeAndTemp.Keys.ToList();
                                float[] timeValues = new float[tempList.Count];
                                string[] timeNames = new string[time.Count];
                                for (int j = 0; j < tempList.Count; j++) {
                                    ssTempsList.Add("TEMP-" + id + ":" + tempList[j] + ">"+ time[j]);
                                    timeValues[j] = PubMethod.parseF(tempList[j]);
                                    timeNames[j] = time[j];

                                }
                                // HostModel.Xtime keeps one row of time labels per batch time.
                                // Only the first curve handled for a given cTime stores its
                                // labels, and later curves share that row.
                                if (!HostModel.Xtime.ContainsKey(cTime))
                                {
                                    HostModel.Xtime.Add(cTime, timeNames);
                                }
                                ywdata.Add(name, timeValues);
                            

                            }


                        }
                        else
                        {
                            // With two or more sensors, only the first two keys are plotted, and
                            // their readings share one text line. Both lists hold nine samples, so
                            // indexing wTempList by j stays in range.
                            List<string> tempNumbers = dqdNameAndtimeAndTempArray[id].Keys.ToList();
                            Dictionary<string, string> nTimeAndTemp = dqdNameAndtimeAndTempArray[id][tempNumbers[0]];
                            Dictionary<string, string> wTimeAndTemp = dqdNameAndtimeAndTempArray[id][tempNumbers[1]];

                            List<string> nTempList = nTimeAndTemp.Values.ToList();
                            List<string> wTempList = wTimeAndTemp.Values.ToList();
                            List<string> time = nTimeAndTemp.Keys.ToList();

                            string nName = id + "-" + tempNumbers[0];
                            string wName = id + "-" + tempNumbers[1];

                            float[] nTimeValues = new float[nTempList.Count];
                            float[] wTimeValues = new float[wTempList.Count];
                            string[] timeValue = new string[time.Count];

                            for (int j = 0; j < nTempList.Count; j++)
                            {
                            

                                // Gives lines such as TEMP-12:25,26> followed by the sample time.
                                ssTempsList.Add("TEMP-" + id + ":" + nTempList[j] + "," + wTempList[j] + ">" + time[j]);
                                Console.WriteLine(nTempList[j]);

                                nTimeValues[j] = PubMethod.parseF(nTempList[j]);
                                wTimeValues[j] = PubMethod.parseF(wTempList[j]);
                                timeValue[j] = time[j];
                            }
                            if (!HostModel.Xtime.ContainsKey(cTime))
                            {
                                HostModel.Xtime.Add(cTime, timeValue);
                            }
                            ywdata.Add(nName, nTimeValues);
                            ywdata.Add(wName, wTimeValues);

                        }



                    }



                }

                // The chart is left untouched when the buffer held no data records.
                if (ywdata.Keys.Count != 0)
                {
                    List<String> xnames = new List<string>();
                    foreach (var ss in HostModel.Xtime.Keys) {


                        for (int k = 0; k < HostModel.Xtime[ss].Length; k++)
                        {
                            string value = HostModel.Xtime[ss][k];
                            // Each stored row has nine labels, so k % 9 == 0 keeps only the oldest
                            // label of each batch and blanks the rest. Three batches give 27
                            // slots, labelled at 0, 9 and 18.
                            if (k % 9 == 0)
                            {
                                xnames.Add(value);

                            }
                            else
                            {
                                xnames.Add("");
                            }

                        }


                

                    }
                    string[] timess = new string[xnames.Count];
                    for (int i = 0; i < xnames.Count; i++)
                    {
                        timess[i] = xnames[i];
                    }

                    // The chart gets one slot per stored label, so it widens as batches
                    // accumulate.
                    hslCurve1.StrechDataCountMax = xnames.Count;
                    hslCurve1.SetCurveText(timess);
                
                

                    foreach (string nameid in ywdata.Keys)
                    {

                        //遍历数组找到最大数据添加到最大值里
                        for (int i = 0; i < ywdata[nameid].Length; i++)
                        {
                            // maxValue and minValue live on HostModel and carry over between
                            // calls. This method only ever raises the maximum and lowers the
                            // minimum.
                            if (HostModel.maxValue < ywdata[nameid][i])
                            {
                                HostModel.maxValue = ywdata[nameid][i];
                            }
                            if (HostModel.minValue > ywdata[nameid][i])
                            {
                                // A zero below the current minimum does not lower it. Instead the
                                // sample is replaced in the array by the midpoint: min 20 and max
                                // 30 turn 0 into 25. A zero at or above the minimum stays 0.
                                if (ywdata[nameid][i] != 0)
                                {
                                    HostModel.minValue = ywdata[nameid][i];
                                }
                                else{

                                    ywdata[nameid][i] = (HostModel.minValue + HostModel.maxValue)/2;
                                }

                            }
                        }
                        // Pads the axis by 2% and rounds outward. Max 50 gives 51, and min 20
                        // gives 19.6, floored to 19. Because the bounds are running values, the
                        // bounds set on the last pass cover every curve.
                        float cei = (float)Math.Ceiling((HostModel.maxValue + (HostModel.maxValue * 0.02f)));
                        float flo = (float)Math.Floor((HostModel.minValue - (HostModel.minValue * 0.02f)));
                
                        hslCurve1.ValueMaxLeft = cei;
                        hslCurve1.ValueMinLeft = flo;



                        // A known curve gets the new samples appended. An unknown name creates a
                        // curve, is recorded in curveNameList and is offered in comboBox3, so each
                        // name is created once.
                        if (HostModel.curveNameList.Contains(nameid))
                        {
                            hslCurve1.AddCurveData(nameid, ywdata[nameid]);


                        }
                        else { 
                        hslCurve1.SetLeftCurve(nameid, ywdata[nameid]);
                        HostModel.curveNameList.Add(nameid);
                        comboBox3.Items.Add(nameid);
                        }

                    
                    }
                }
            }));
            





            // Invoke waits for the UI delegate to finish, so ssTempsList is complete by the time
            // this runs.
            if (offLine.Count > 0)
            {

                foreach (string id in offLine.Values)
                {
                    // Each line goes to parseData on a new thread. The sleeps space out the starts
                    // but do not fix the order in which the threads run.
                    Thread thread7 = new Thread(new ParameterizedThreadStart(parseData));
                    thread7.Start(id);
                    Thread.Sleep(5);

                }

            }


            // Temperature lines start after the offline notices, 10 ms apart, and voltage lines
            // follow, 5 ms apart.
            foreach (string id in ssTempsList)
            {
                Thread thread3 = new Thread(new ParameterizedThreadStart(parseData));
                thread3.Start(id);

                Thread.Sleep(10);
            }



            foreach (string id in ssPowerList)
            {
                Thread thread4 = new Thread(new ParameterizedThreadStart(parseData));
                thread4.Start(id);

                Thread.Sleep(5);



            }
        }

        #region Dispose defined


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is false when called from a finalizer. In that case the designer
            // components are left alone, and the base class is still told.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
