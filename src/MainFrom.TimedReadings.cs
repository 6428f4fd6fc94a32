/*
 * Processes one device's reading string from HostModel.d and spreads the result across the form.
 * updateTable splits the string into one or two channels, applies calibration, a range check, a
 * spike filter and the °C/°F setting, and updates running max/min/avg. It then passes values to
 * alarmTemp, the curve data, the history entries, the detail labels, the A/B group panels and the
 * "Data" log, and finally restarts timer5. alarmTemp and alarmBianHuaLv raise rate-of-change
 * alarms, colour panels and speak the alarm. updatePanel lays out the device cards in a grid, and
 * the label builders create the text shown on each card. All state is shared through static
 * HostModel dictionaries and form fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RF.Model;

namespace RF
{
	public partial class MainFrom : CCWin.CCSkinMain
	{
		/// <summary>
		/// 界面更新
		/// </summary>
		/// <param name="slaveName"></param>
		/// <param name="otime"></param>
		private void updateTable(string slaveName,string otime){
			// Everything is inside one try, so an exception is logged with the device name and
			// source, and any updates already made stay in place.
			try
			{
				open = true;
				flush = true;
				// The keys of HostModel.d are copied into an array of the same size. When the
				// dictionary is empty nothing below runs, including the timer restart.
				string[] slaveArr = new string[HostModel.d.Count];
				if(HostModel.d.Count!=0){
					// index wraps to 0 once it passes the last key. It is advanced by one at the
					// end of every call that has data.
					if(index>HostModel.d.Count-1){
						index = 0;
					}
					int n=0;
					foreach(string key in HostModel.d.Keys){
						slaveArr[n] = key;
						n++;
					}
					// valueCount counts calls per slaveName whether or not that name is a key of
					// HostModel.d.
					if(HostModel.valueCount.ContainsKey(slaveName)){
						HostModel.valueCount[slaveName]++;
					}else{
						HostModel.valueCount.Add(slaveName,1);
					}
					// Only the key equal to slaveName is processed. isBoth starts true, meaning
					// the reading carries two channels.
					for (int ai = 0; ai < slaveArr.Length; ai++) {
						if(slaveArr[ai]!=null){
							bool isBoth = true;
							if(slaveArr[ai].Equals(slaveName)){
								string t0num = "0";
								string maxt0num = "0";
								string mint0num = "0";
								string t1num = "0";
								string maxt1num = "0";
								string mint1num = "0";
								double ss0;
								string t0ss ="";
								string t1ss = "";
								string avgss0 = "";
								string avgss1 = "";
								try {
									Slave s = null;
									// s supplies the Calib1 and Calib2 offsets added to channel 0
									// and channel 1.
									if(HostModel.histotyList.ContainsKey(slaveArr[ai])){
										s = HostModel.histotyList[slaveArr[ai]];
									}
									// A reading containing "OffLine" makes channel 0 offline. If
									// it also contains a comma, it is still treated as two
									// channels, both offline.
									if(!HostModel.d[slaveArr[ai]].Contains("OffLine")){
										if(HostModel.d[slaveArr[ai]].IndexOf(",")!=-1){
											// Channel 0 is the text between ':' and ',', and
											// channel 1 is the text between ',' and '>'. For a
											// reading such as "x:25.3C,60.1%RH>", avgss0 is
											// "25.3C" and avgss1 is "60.1%RH".
											avgss0 = HostModel.d[slaveArr[ai]].Substring(HostModel.d[slaveArr[ai]].IndexOf(":")+1,HostModel.d[slaveArr[ai]].IndexOf(",")-HostModel.d[slaveArr[ai]].IndexOf(":")-1);
											avgss1 = HostModel.d[slaveArr[ai]].Substring(HostModel.d[slaveArr[ai]].IndexOf(",")+1,HostModel.d[slaveArr[ai]].IndexOf(">")-HostModel.d[slaveArr[ai]].IndexOf(",")-1);
											// An "OverFlow" channel becomes "Exception", its
											// excepCount entry (key id+"-0") is incremented, and
											// an alarm is saved whose detail is that count over
											// the device's totalCount.
											if("OverFlow".Equals(avgss0)){
												avgss0 = "Exception";
												if(HostModel.excepCount.ContainsKey(slaveArr[ai]+"-0")){
													HostModel.excepCount[(slaveArr[ai]+"-0")]++;
												}else{
													HostModel.excepCount.Add(slaveArr[ai]+"-0", 1);
												}
												PubMethod.saveAlarm(slaveArr[ai]+"-CH0", Properties.Settings.Default.language.Equals("en")?"Exception":"数据异常", HostModel.excepCount[slaveArr[ai]+"-0"]+"/"+HostModel.totalCount[slaveArr[ai]]);
											}else{
												// Unit text is stripped, the value is parsed, the
												// offset is added and "C" is put back. For example,
												// "25.3C" with Calib1 0.5 becomes "25.8C".
												avgss0 = double.Parse(avgss0.Replace("C","").Replace("%RH",""))+s.Calib1+"C";
											}
											if("OverFlow".Equals(avgss1)){
												avgss1 = "Exception";
												if(HostModel.excepCount.ContainsKey(slaveArr[ai]+"-1")){
													HostModel.excepCount[(slaveArr[ai]+"-1")]++;
												}else{
													HostModel.excepCount.Add(slaveArr[ai]+"-1", 1);
												}
												PubMethod.saveAlarm(slaveArr[ai]+"-CH1", Properties.Settings.Default.language.Equals("en")?"Exception":"数据异常", HostModel.excepCount[slaveArr[ai]+"-1"]+"/"+HostModel.totalCount[slaveArr[ai]]);
											}else{
												// Channel 1 keeps a "%RH" suffix when it had one, so
												// the humidity marker survives calibration.
												if(avgss1.Contains("%RH")){
													avgss1 = double.Parse(avgss1.Replace("C","").Replace("%RH",""))+s.Calib2+"%RH";
												}else{
													avgss1 = double.Parse(avgss1.Replace("C","").Replace("%RH",""))+s.Calib2+"C";
												}
											}
										}else{
											// A single-channel reading is the trimmed text between
											// ':' and '>'. isBoth turns false, so channel 1 is
											// later reported as "Exception".
											avgss0 = HostModel.d[slaveArr[ai]].Substring(HostModel.d[slaveArr[ai]].IndexOf(":")+1,HostModel.d[slaveArr[ai]].IndexOf(">")-HostModel.d[slaveArr[ai]].IndexOf(":")-1).Trim();
											if("OverFlow".Equals(avgss0)){
												avgss0 = "Exception";
											}else{
												avgss0 = double.Parse(avgss0.Replace("C","").Replace("%RH",""))+s.Calib1+"C";
											}
											isBoth = false;
										}
									}else{
										avgss0 = "OffLine";
										if(HostModel.d[slaveArr[ai]].IndexOf(",")!=-1){
											avgss1 = "OffLine";
											isBoth = true;
										}else{
											isBoth = false;
										}
									}
									// The "OffLine" or "Exception" marker is copied into the
									// current, max and min fields. t0ss is the value that goes to
									// the log.
									if(avgss0.Equals("OffLine")){
										t0num = avgss0;
										maxt0num = avgss0;
										mint0num = avgss0;
										t0ss = "OffLine";
									}else{
										if(avgss0.Equals("Exception")){
											t0num = avgss0;
											maxt0num = avgss0;
											mint0num = avgss0;
											t0ss = "Exception";
										}else{
											ss0 = double.Parse(avgss0.Replace("C","").Replace("%RH",""));
											// Only values strictly between -40 and 1023 are
											// accepted; anything else turns every channel 0 field
											// into "error".
											if(-40<ss0 && ss0<1023){
												// lastData keeps the last accepted value per channel
												// key. A jump of more than 50 either way is replaced
												// by the previous value and the entry is removed, so
												// the next reading is taken as the new baseline. For
												// example, last 20 and new 80 shows 20, then 81 is
												// stored as is.
												if(HostModel.lastData.ContainsKey(slaveArr[ai]+"-0")){
													double ld = HostModel.lastData[slaveArr[ai]+"-0"];
													if(ss0-ld>50||ss0-ld<-50){
														ss0 = ld;
														HostModel.lastData.Remove(slaveArr[ai]+"-0");
													}else{
														HostModel.lastData[slaveArr[ai]+"-0"]=ss0;
													}
												}else{
													HostModel.lastData.Add(slaveArr[ai]+"-0", ss0);
												}
												// t0ss keeps the Celsius value for the log. The
												// displayed value is converted when the unit setting
												// is not "C", e.g. 25 becomes 77.00.
												t0ss = ss0.ToString("F2");
												if(!Properties.Settings.Default.unit.Equals("C")){
													ss0 = (ss0*1.8+32);
												}
												t0num = ss0.ToString("F2");
												// Statistics for channel 0 are keyed by the bare id
												// and those for channel 1 by id+"1". They receive
												// the value after any °F conversion. alarmTemp uses
												// id and id+"-1".
												maxt0num = PubMethod.getMax(slaveArr[ai],ss0).ToString("F2");
												mint0num = PubMethod.getMin(slaveArr[ai],ss0).ToString("F2");
												avgss0 = PubMethod.getAvg(slaveArr[ai],ss0).ToString("F2");
												alarmTemp(slaveArr[ai],ss0);
											}else{
												t0ss = "error";
												t0num = "error";
												maxt0num = "error";
												mint0num = "error";
												avgss0 = "error";
											}
										}
									}
									if(isBoth){
										// This branch is reached with channel 0 offline only
										// through the offline path, which also set avgss1 to
										// "OffLine", so channel 1 shows that marker.
										if(avgss0.Equals("OffLine")){//第一个通道掉线显示第二个通道的值
											t1num = avgss1;
											maxt1num = avgss1;
											mint1num = avgss1;
											t1ss = "OffLine";
										}else{
											if(avgss1.Equals("Exception")){
												t1num = avgss1;
												maxt1num = avgss1;
												mint1num = avgss1;
												t1ss  = "Exception";
											}else{
												double dd = double.Parse(avgss1.Replace("C","").Replace("%RH",""));
												if(-40<dd && dd<1023){
													if(HostModel.lastData.ContainsKey(slaveArr[ai]+"-1")){
														double ld = HostModel.lastData[slaveArr[ai]+"-1"];
														if(dd-ld>50||dd-ld<-50){
															dd = ld;
															HostModel.lastData.Remove(slaveArr[ai]+"-1");
														}else{
															HostModel.lastData[slaveArr[ai]+"-1"]=dd;
														}
													}else{
														HostModel.lastData.Add(slaveArr[ai]+"-1", dd);
													}
													t1ss = dd.ToString("F2");
													// Humidity values (with "%RH") are never converted
													// to Fahrenheit.
													if(!Properties.Settings.Default.unit.Equals("C")&&!avgss1.Contains("%RH")){
														dd = (dd*1.8+32);
													}
													t1num = dd.ToString("F2");
													maxt1num = PubMethod.getMax(slaveArr[ai]+"1",dd).ToString("F2");
													mint1num = PubMethod.getMin(slaveArr[ai]+"1",dd).ToString("F2");
													avgss1 = PubMethod.getAvg(slaveArr[ai]+"1",dd).ToString("F2");
													alarmTemp(slaveArr[ai]+"-1",dd);
												}else{
													t1ss = "error";
													t1num = "error";
													maxt1num = "error";
													mint1num = "error";
													avgss1 = "error";
												}
											}
										}
									}else{
										// For a single-channel device, channel 1 shows "Exception"
										// while its max and min stay "0".
										t1ss="Exception";
										t1num = "Exception";
									}
								} catch (Exception e) {
									// The error log includes the raw reading string so the failing
									// input can be seen.
									PubMethod.saveError("数据处理错误", "("+slaveName+HostModel.d[slaveArr[ai]]+")"+e.Message);
								}
								
								try {
									string date = DateTime.Now.ToLongTimeString();
									// Curve points are added only for numeric values, as
									// "time-value" under id-CH0 and id-CH1.
									if(t0num!="Exception"&&t0num!="OffLine"&&t0num!="error"){
										PubMethod.addTemp(slaveArr[ai]+"-CH0",date+"-"+t0num);
									}
									if(isBoth&&t1num!="Exception"&&t1num!="OffLine"&&t1num!="error"){
										PubMethod.addTemp(slaveArr[ai]+"-CH1",date+"-"+t1num);
									}
									// isExist records the channel mode only the first time a
									// device is seen; later readings do not change it.
									if(!HostModel.isExist.ContainsKey(slaveArr[ai])){
										HostModel.isExist.Add(slaveArr[ai], isBoth);
									}
								} catch (Exception e) {
									PubMethod.saveError("曲线更新错误", "("+slaveName+")"+e.Message);
								}
								//第二页tag显示温度
								if(HostModel.histotyList.ContainsKey(slaveArr[ai])){
									// The history entry's T1 and T2 receive the displayed
									// (possibly °F) values.
									HostModel.histotyList[slaveArr[ai]].T1 = t0num;
									HostModel.histotyList[slaveArr[ai]].T2 = t1num;
								}
								string v = "";
								if(HostModel.bvs.ContainsKey(slaveArr[ai])){
									v = HostModel.bvs[slaveArr[ai]];
								}
								// The detail labels are updated only when the open child panel's
								// Tag ends with "#" plus this device id.
								if(childPanel!=null){
									string s = childPanel.Tag.ToString();
									if(s.EndsWith("#"+slaveArr[ai])){
										tempt1.Text = t0num;
										maxt1.Text = maxt0num;
										mint1.Text = mint0num;
										tempt2.Text = t1num;
										maxt2.Text = maxt1num;
										mint2.Text = mint1num;
										voltLabel.Text = v;
									}
								}
								string c0 = t0num;
								string c1 = t1num;
								// showCH 1 passes "0" for channel 1 and showCH 2 passes "0" for
								// channel 0, so only the chosen channel affects the card colour.
								if(Properties.Settings.Default.showCH==1){
									c1 = "0";
								}
								if(Properties.Settings.Default.showCH==2){
									c0 = "0";
								}
								changePanelColor(c0,c1,slaveArr[ai]);
								//A组
								foreach(string akey in HostModel.dicA.Keys){
									// A group panel Tag must split on '#' into three parts with
									// the device id third. Any other shape returns from the whole
									// method, which skips the remaining panels, the log line and
									// the timer restart.
									string[] tags = HostModel.dicA[akey].Tag.ToString().Split(new char[]{'#'});
									if(tags.Length!=3){
										return;
									}
									if(tags[2].Equals(slaveArr[ai])){
										foreach(Control ctrl in HostModel.dicA[akey].Controls){
											if(ctrl is TextBox){
												TextBox t = (TextBox)ctrl;
												// TextBoxes tagged "T0" or "h1" get channel 0, and
												// those tagged "T1" or "h2" get channel 1.
												if("T0".Equals(t.Tag)||"h1".Equals(t.Tag)){
													t.Text = t0num;
												}else if("T1".Equals(t.Tag)||"h2".Equals(t.Tag)){
													t.Text = t1num;
												}
											}
										}
									}
								}
								//B组
								foreach(string bkey in HostModel.dicB.Keys){
									string[] tags = HostModel.dicB[bkey].Tag.ToString().Split(new char[]{'#'});
									if(tags.Length!=3){
										return;
									}
									if(tags[2].Equals(slaveArr[ai])){
										foreach(Control c in HostModel.dicB[bkey].Controls){
											if(c is TextBox){
												TextBox t = (TextBox)c;
												if("T0".Equals(t.Tag)||"h1".Equals(t.Tag)){
													t.Text = t0num;
												}else if("T1".Equals(t.Tag)||"h2".Equals(t.Tag)){
													t.Text = t1num;
												}
											}
										}
									}
								}
								// The log line is id, otime, Celsius channel 0, optionally channel
								// 1, then voltage, e.g. "A1,otime,25.30,60.10,3.1".
								string nout="";
								if(isBoth){
									nout = ","+t1ss;
								}
								saveLog(slaveArr[ai]+","+otime+","+t0ss+nout+","+v,"Data"); 
							}
						}
					}
					// timer5 is restarted and its interval set to 2000 ms after each processed
					// update.
					index++;
					timer5.Start();
					timer5.Interval = 2000;
					isXunHuan = true;
				}
			} catch (Exception e) {
				PubMethod.saveError("更新错误", "("+slaveName+")"+e.Message+e.Source);
			}
		}

		
		#region -----------设备的主界面
		/// <summary>
		/// The area is cleared and every card in dPanel is added back in key order, one row per 230
		/// pixels (220 of card plus a gap of 10).
		/// </summary>
		private void updatePanel() {
			panel2.Controls.Clear();
			if(HostModel.dPanel.Count>0){
				int i=0;
				foreach (string key in HostModel.dPanel.Keys) {
					// Panels are 120 wide; the leftover width is shared into equal gaps, with 10
					// as the gap when nothing is left. Example: w 500 gives 4 columns and gap
					// (500-480)/5 = 4; panel 5 lands at row 1, column 1, i.e. (128, 240). A
					// panel too narrow for one column still gets one.
					int w = panel2.Size.Width-20;
					int cloumn = Math.Max(w/120, 1);
					int jt =(w-cloumn*120)/(cloumn+1);
					if(jt<=0){
						jt = 10;
					}
					int h = i/cloumn;
					int l = i%cloumn;
					Point p = new Point(120*l+jt*(l+1),10*(h+1)+220*h);
					HostModel.dPanel[key].Location = p;
					panel2.Controls.Add(HostModel.dPanel[key]);
					i++;
				}
			}
		}
		#endregion
		#region 告警显示
		/// <summary>
		/// Checks run only when the value exceeds initTemp. totalCount is keyed by the id with "-1"
		/// removed, so both channels share one counter. It is created at 1 here but never
		/// incremented here.
		/// </summary>
		private void alarmTemp(string str,double d){
			try{
				int tempRange = Properties.Settings.Default.tempRange;
				int initTemp = Properties.Settings.Default.initTemp;
				if(d>initTemp){
					int total = 0;
					if(HostModel.totalCount.ContainsKey(str.Replace("-1",""))){
						total = HostModel.totalCount[str.Replace("-1","")];
					}
					else{
						HostModel.totalCount.Add(str.Replace("-1",""), 1);
						total = 1;
					}
					// tempPass holds each channel's baseline. The first reading above initTemp
					// only stores it, and it is reset to the current value when the shared count
					// is 1 or a multiple of 48.
					if((total%48==0||total==1)&&HostModel.tempPass.ContainsKey(str)){
						HostModel.tempPass[str]=d;
					}
					if(HostModel.tempPass.ContainsKey(str)){
						// For example, with tempRange 5 and a baseline of 30, a reading of 36
						// raises a rise alarm, 24 raises a fall alarm, and 33 only sets isod2.
						if((d-HostModel.tempPass[str])>tempRange){
							alarmBianHuaLv(str,tempRange,HostModel.tempPass[str],d,1);
						}
						else if((d-HostModel.tempPass[str])<-tempRange){
							alarmBianHuaLv(str,tempRange,HostModel.tempPass[str],d,2);
						}
						else{
							isod2 = true;
						}
					}else{
						HostModel.tempPass.Add(str,d);
					}
				}
			}catch(Exception ex){
				PubMethod.saveError("变化率错误", ex.Message+" "+str);
			}
		}
		/// <summary>
		/// i equal to 1 means a rise; any other value means a fall. tt is the allowed range, td the
		/// baseline and d the current value, and all three appear in the saved alarm text.
		/// </summary>
		private void alarmBianHuaLv(string str,double tt,double td,double d,int i){
			if(i==1){//上升
				addException(str,Properties.Settings.Default.language.Equals("en")?"abnormal change ratio":"温度上升异常");
				PubMethod.saveAlarm(str, Properties.Settings.Default.language.Equals("en")?"Exception":"温度上升异常", (Properties.Settings.Default.language.Equals("en")?"conversion rate:":"温度上升：")+tt+(Properties.Settings.Default.language.Equals("en")?",reduced temperature:":"，对比温度：")+td+(Properties.Settings.Default.language.Equals("en")?",The temperature:":",本次温度：")+d);
			}else{//下降
				addException(str,Properties.Settings.Default.language.Equals("en")?"abnormal change ratio":"温度下降异常");
				PubMethod.saveAlarm(str, Properties.Settings.Default.language.Equals("en")?"Exception":"温度下降异常", (Properties.Settings.Default.language.Equals("en")?"conversion rate:":"温度下降：")+tt+(Properties.Settings.Default.language.Equals("en")?",reduced temperature:":"，对比温度：")+td+(Properties.Settings.Default.language.Equals("en")?",The temperature:":",本次温度：")+d);
			}
			string groups = "";
			bool isclose = false;
			if(HostModel.isCloseVol.ContainsKey(str.Replace("-1", ""))){
				isclose = HostModel.isCloseVol[str.Replace("-1", "")];
			}
			// Group text is built from groupDic entries whose UUID matches the device id, using
			// the first match per group. For example, group "G1" with TAG "AB" and NUM "3" gives
			// "G1A组B3". Each group's admin panel turns red once and isAlarm blocks repeats.
			foreach(string groupCode in HostModel.adminPanel.Keys){
				if(HostModel.groupDic.ContainsKey(groupCode)){
					List<Dictionary<string,string>> gl = HostModel.groupDic[groupCode];
					foreach(Dictionary<string,string> di in gl){
						string uuid = di["UUID"];
						if(uuid.Equals(str.Replace("-1", ""))){
							groups += groupCode+di["TAG"].Substring(0,di["TAG"].Length-1)+(Properties.Settings.Default.language.Equals("en")?"group":"组")+di["TAG"].Substring(di["TAG"].Length-1,1)+di["NUM"];
							if(!HostModel.isAlarm[groupCode]){
								HostModel.adminPanel[groupCode].BackColor = Color.FromArgb(255, 51, 102);
								HostModel.isAlarm[groupCode] = true;
								break;
							}
							break;
						}
					}
				}
			}
			//A组
			foreach(string akey in HostModel.dicA.Keys){
				string[] tags = HostModel.dicA[akey].Tag.ToString().Split(new char[]{'#'});
				if(tags.Length!=3){
					break;
				}
				if(tags[2].Equals(str.Replace("-1", ""))){
					HostModel.dicA[akey].BackColor = Color.FromArgb(255, 51, 102);
					foreach(Control ctrl in HostModel.dicA[akey].Controls){
						if(ctrl is TextBox){
							TextBox t = (TextBox)ctrl;
							if("T3".Equals(ctrl.Tag)){
								if(i==1){
									t.Text = Properties.Settings.Default.language.Equals("en")?"rise anomaly":"温度上升异常";
								}else{
									t.Text = Properties.Settings.Default.language.Equals("en")?"fall anomaly":"温度下降异常";
								}
							}
						}
					}
					break;
				}
			}
			//B组
			foreach(string bkey in HostModel.dicB.Keys){
				string[] tags = HostModel.dicB[bkey].Tag.ToString().Split(new char[]{'#'});
				if(tags.Length!=3){
					break;
				}
				if(tags[2].Equals(str.Replace("-1", ""))){
					HostModel.dicB[bkey].BackColor = Color.FromArgb(255, 51, 102);
					foreach(Control c in HostModel.dicB[bkey].Controls){
						if(c is TextBox){
							TextBox t = (TextBox)c;
							if("T2".Equals(c.Tag)){
								t.BackColor = Color.FromArgb(255, 51, 102);
							}
							if("T3".Equals(c.Tag)){
								if(i==1){
									t.Text = Properties.Settings.Default.language.Equals("en")?"rise anomaly":"温度上升异常";
								}else{
									t.Text = Properties.Settings.Default.language.Equals("en")?"fall anomaly":"温度下降异常";
								}
							}
						}
					}
					break;
				}
			}
			//播报告警信息
			try {
				// Speech is skipped when isCloseVol is true for the device. English speaks the
				// idName of str, which keeps any "-1" suffix, while Chinese speaks the group text.
				// Both append the spoken text to contentStr, and any error is ignored.
				if(!isclose){
					speak.Resume();
					if(Properties.Settings.Default.language.Equals("en")){
						speak.SpeakAsync((HostModel.idName.ContainsKey(str)?HostModel.idName[str]:str)+"temp exception");
						contentStr.Append((HostModel.idName.ContainsKey(str)?HostModel.idName[str]:str)+"temp exception");
					}else{
						if(i==1){
							speak.SpeakAsync(groups+(Properties.Settings.Default.language.Equals("en")?"Exception":"温度上升异常"));
							contentStr.Append(groups+(Properties.Settings.Default.language.Equals("en")?"Exception":"温度上升异常"));
						}else{
							speak.SpeakAsync(groups+(Properties.Settings.Default.language.Equals("en")?"Exception":"温度下降异常"));
							contentStr.Append(groups+(Properties.Settings.Default.language.Equals("en")?"Exception":"温度下降异常"));
						}
					}
				}
			} catch {
				
			}
		}
		#endregion
		
		#region ---------------温度、电压显示Label
		private Label getTemp1(string[] row,string tantou) {
			// The row layout is: index 0 is channel 0's value with 1 to 3 its max/min/avg, and
			// index 4 is channel 1's value with 5 to 7 its statistics. The new label is also kept
			// in the field t1.
			t1 = new Label();
			t1.Location = new Point(45, 65);
			if ("C".Equals(Properties.Settings.Default.unit)) {
				// The unit suffix is added only to numeric values; marker strings are shown as
				// they are.
				if(row[4]!="Exception"&&row[4]!="OffLine"&&row[4]!="error"){
					t1.Text = row[4]+"°C";
				}else{
					t1.Text = row[4];
				}
			} else {
				if(row[4]!="Exception"&&row[4]!="OffLine"&&row[4]!="error"){
					t1.Text = row[4]+"°F";
				}else{
					t1.Text = row[4];
				}
			}
			t1.MouseMove+=new MouseEventHandler(t_MouseMove);
			t1.MouseLeave+=new EventHandler(t_MouseLeave);
			if(Properties.Settings.Default.language.Equals("en")){
				// Tag carries the max/min/avg text shown by the mouse handlers.
				t1.Tag = ("Max："+row[5]+"\r\nMin："+row[6]+"\r\nAvg："+row[7]);
			}else{
				t1.Tag = ("最大值："+row[5]+"\r\n最小值："+row[6]+"\r\n平均值："+row[7]);
			}
			return t1;
		}
		private Label getTemp0(string[] row ,string tantou) {
			// The same as getTemp1 but for channel 0, using indices 0 to 3, one row higher, and
			// kept in the field t0.
			t0 = new Label();
			t0.Location = new Point(45, 40);
			if ("C".Equals(Properties.Settings.Default.unit)) {
				if(row[0]!="Exception"&&row[0]!="OffLine"&&row[0]!="error"){
					t0.Text = row[0]+"°C";
				}else{
					t0.Text = row[0];
				}
			} else {
				if(row[0]!="Exception"&&row[0]!="OffLine"&&row[0]!="error"){
					t0.Text = row[0]+"°F";
				}else{
					t0.Text = row[0];
				}
			}
			t0.MouseMove+=new MouseEventHandler(t_MouseMove);
			t0.MouseLeave+=new EventHandler(t_MouseLeave);
			if(Properties.Settings.Default.language.Equals("en")){
				t0.Tag = ("Max："+row[1]+"\r\nMin："+row[2]+"\r\nAvg："+row[3]);
			}else{
				t0.Tag = ("最大值："+row[1]+"\r\n最小值："+row[2]+"\r\n平均值："+row[3]);
			}
			return t0;
		}
		
		//电压
		private Label getV(string tantou) {
			t2 = new Label();
			t2.Location = new Point(63, 90);
			// The part of tantou after ':' is trimmed and looked up as a substring of the idName
			// values. If several names match, the last one wins.
			string idss="";
			string ss = "";
			if (tantou.IndexOf(":") != -1) {
				ss = tantou.Substring(tantou.IndexOf(":") + 1).Trim();
			} else {
				ss = tantou;
			}
			foreach (string s in HostModel.idName.Keys) {
				if (HostModel.idName[s].Contains(ss)) {
					idss = s;
				}
			}
			if (HostModel.bvs.ContainsKey(idss)) {
				try {
					double tt = double.Parse(HostModel.bvs[idss]);
					// A voltage of 0 shows "wait". Below 2.5 it records an exception and saves an
					// alarm, otherwise it sets isod3.
					if (tt == 0) {
						t2.Text = "wait";
					} else {
						t2.Text = tt+"V";
						if (tt < 2.5) {
							addException(tantou,Properties.Settings.Default.language.Equals("en")?"Exception":"电压异常");
							PubMethod.saveAlarm(idss, Properties.Settings.Default.language.Equals("en")?"Exception":"电压异常", tt.ToString());
						} else {
							isod3 = true;
						}
					}
				} catch {
					// A parse failure or a missing bvs entry shows "error" and raises the alarm,
					// with idss empty when no name matched.
					t2.Text = "error";
					addException(tantou,Properties.Settings.Default.language.Equals("en")?"Exception":"电压异常");
					PubMethod.saveAlarm(idss, Properties.Settings.Default.language.Equals("en")?"Exception":"电压异常", "error");
				}
			} else {
				t2.Text = "error";
				addException(tantou,Properties.Settings.Default.language.Equals("en")?"Exception":"电压异常");
				PubMethod.saveAlarm(idss, Properties.Settings.Default.language.Equals("en")?"Exception":"电压异常", "error");
			}
			return t2;
		}
		
		/// <summary>
		/// The CH0, CH1 and Voltage captions sit at y 42, 67 and 92, beside the value labels at 40,
		/// 65 and 90.
		/// </summary>
		private Label getCH0() {
			Label l = new Label();
			l.Width = 30;
			l.Font = new Font("gb2312",7f);
			l.Location = new Point(15,42);
			l.Text = "CH0:";
			return l;
		}
		private Label getCH1() {
			Label l = new Label();
			l.Width = 30;
			l.Font = new Font("gb2312",7f);
			l.Location = new Point(15,67);
			l.Text = "CH1: ";
			return l;
		}
		private Label getVoltage() {
			Label l = new Label();
			l.Width = 48;
			l.Font = new Font("gb2312",7f);
			l.Location = new Point(15,92);
			l.Text = "Voltage:";
			return l;
		}
		private Label getNickName(string tantou ,string id) {
			Label l = new Label();
			l.Location = new Point(14, 13);
			l.MouseMove+=new MouseEventHandler(t_MouseMove);
			l.MouseLeave+=new EventHandler(t_MouseLeave);
			l.Click+=new EventHandler(nn_Click);
			// The id is appended in brackets only when the name does not already contain it. A
			// click on the label goes to nn_Click.
			if (tantou.Contains(id)) {
				l.Text = tantou;
			} else {
				l.Text = tantou+" ("+id+")";
			}
			l.Tag = Properties.Settings.Default.language.Equals("en")?"Click on the curve into the interface":"点击进入曲线界面";
			return l;
		}
		#endregion
	}
}
