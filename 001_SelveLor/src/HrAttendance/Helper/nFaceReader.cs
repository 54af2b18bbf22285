/*
 * Reads attendance punches from a networked time clock through DevCtrlAPI and stages them as
 * HrAttNotReady rows on an HRAttendanceNew form. ReadClock pings the device, connects, fetches the
 * log between two date strings as JSON, deserializes it and hands the list to InsertData, then may
 * clear the device log and disconnects in finally. InsertData matches each punch to a known or
 * auto-created employee, picks normal or Ramadan shift minutes, and queues rows on the form's list
 * before inserting them. Problems are gathered as de-duplicated strings in form.mssgerrors rather
 * than thrown, and progress goes to HRAttendanceNew.AppendText.
 */
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome.Globals;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SelveLor.HrAttendance.Helper
{
    class nFaceReader
    {
        /// <summary>
        /// The default from and to values span the whole plausible range, so the full device log is
        /// read; both are passed to D_GetLog unchanged as strings.
        /// </summary>
        public static async Task ReadClock(HRAttendanceNew form, string IP, string PortStr = "5001", string from = "2000-01-01 00:00:00", string to = "2999-12-31 23:59:59")
        {
            // An unreachable device ends the read before any connection is tried, and the Contains
            // check adds its message only once per IP.
            if (!await Functions.PingAsync(IP, 1000))
            {
                if (!form.mssgerrors.Contains("تأكد من توصيل الساعة وإعداداتها (" + IP + ")")) form.mssgerrors.Add("تأكد من توصيل الساعة وإعداداتها (" + IP + ")");
                return;
            }

            HRAttendanceNew.AppendText("جاري قراءة البيانات من الساعة (" + IP + ")");

            // h is declared outside the try so finally can pass it to D_Disconnect; it stays 0 if
            // D_Connect is never reached.
            int h = 0;
            try
            {
                // A non-numeric port throws FormatException, which the catch below reports in a
                // message box.
                int Port = int.Parse(PortStr);
                ushort DevNo = ushort.Parse("1");
                string ComPwd = "0";

                // A handle above zero means connected; zero or negative goes to the else branch.
                h = DevCtrlAPI.D_Connect(IP, Port, DevNo, ComPwd);
                HRAttendanceNew.AppendText("تم الاتصال بالساعة (" + IP + ")");
                if (h > 0)
                {
                    // D_GetLog writes the JSON into this buffer, which starts with a capacity of
                    // 102400 characters.
                    var json = new System.Text.StringBuilder(102400);

                    if (DevCtrlAPI.D_GetLog(h, from, to, json))
                    {
                        // Text of three characters or fewer, such as an empty array "[]", is
                        // treated as no data and nothing further happens.
                        if (json.ToString().Length > 3)
                        {
                            var opt = new JsonSerializerOptions();
                            opt.Converters.Add(new JsonDateTimeConverter_yyyyMMdd_HHmmss());

                            HRAttendanceNew.AppendText("تم الحصول على البيانات من الساعة (" + IP + ")");

                            // A JSON null deserializes to null and is replaced by an empty list,
                            // which leads to the no-data branch.
                            List<LogTime> listtime = System.Text.Json.JsonSerializer.Deserialize<List<LogTime>>(json.ToString(), opt) ?? new List<LogTime>();
                            bool isInserted = false;
                            if (listtime.Count > 0)
                                isInserted = await InsertData(form, listtime);
                            else
                            {
                                if (!form.mssgerrors.Contains("لا يوجد بيانات")) form.mssgerrors.Add("لا يوجد بيانات");

                                HRAttendanceNew.AppendText("لا يوجد بيانات في الساعة (" + IP + ")");
                                // Returning here skips the flagDelete reset below, while finally
                                // still disconnects.
                                return;
                            }
                            
                            // The device log is cleared only when every punch read was taken and
                            // the caller asked for deletion; a punch left out stays on the clock.
                            if (isInserted && form.flagDelete == true)
                            {
                                DevCtrlAPI.D_ClearRecords(h);
                            }

                            // flagDelete is cleared after every nonempty read, whether or not the
                            // log was cleared, so a later read needs it set again.
                            form.flagDelete = false;
                        }

                    }


                }
                else
                {
                    HRAttendanceNew.AppendText("فشل الاتصال بالساعة (" + IP + ")");
                    // A failed connect adds the same de-duplicated message as a failed ping.
                    if (!form.mssgerrors.Contains("تأكد من توصيل الساعة وإعداداتها (" + IP + ")")) form.mssgerrors.Add("تأكد من توصيل الساعة وإعداداتها (" + IP + ")");

                }

            }
            catch (Exception ex)
            {
                // The error is both logged with its stack trace and shown in a blocking message
                // box.
                HRAttendanceNew.AppendText("خطأ أثناء الاتصال بالساعة (" + IP + ") - " + ex.Message + Environment.NewLine + ex.StackTrace);

                MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally
            {
                DevCtrlAPI.D_Disconnect(h);
            }
        }   //End of ReadClock

        /// <summary>
        /// Returns true only when every record was taken without an exception; the GUI is
        /// refreshed on every path.
        /// </summary>
        private static async Task<bool> InsertData(HRAttendanceNew form, List<LogTime> listtime)
        {
            try
            {


                string idhd = Welcome.Globals.FunctionsClass.GetHD(Application.StartupPath.Substring(0, 1));

                form.settext("Start Connection");

                string commands = "";

                // Attendance systems and employees are loaded once per call; DicEmp also gains
                // auto-created employees during the loop.
                var HrAttSystemList = HrAttSystem.GetAvailableAttendanceSystemsDic();
                var DicEmp = Employee.AllEmployees();

                // Only the exact option value "Y" enables creating employees for unknown clock
                // IDs.
                bool AutoEmployee = Classes.Database.SystemOptions.GetVal("Auto-Employee") == "Y";

                // theCNTR counts every record visited, including those skipped for an unknown
                // employee or an exception, so 10 punches with 2 unknown IDs still report 10.
                int theCNTR = 0;
                bool allTaken = true;
                foreach (LogTime record in listtime)
                {
                    try
                    {
                        theCNTR++;
                        form.settext(record.TransDate.ToString(GlobalVars.DateOnlyFormat));
                        // Pauses 10 ms per record, so 500 records add about five seconds.
                        Thread.Sleep(10);

                        //موظف جديد معرف في الساعة
                        if (!DicEmp.ContainsKey(record.EmpId.ToString()) && AutoEmployee)
                        {
                            // A null result leaves the ID unknown, so the record falls to the else
                            // branch below.
                            var employee = form.getAutoEmployee(record.EmpId.ToString());
                            if (employee != null)
                            {
                                DicEmp.Add(record.EmpId.ToString(), employee);
                            }
                        }

                        if (DicEmp.ContainsKey(record.EmpId.ToString()))
                        {
                            HrAttNotReady ANR = new HrAttNotReady();
                            ANR.EmpID = record.EmpId.ToString();
                            var E = DicEmp[record.EmpId.ToString()];

                            //توقيت بداية الدوام (طبيعي)
                            TimeSpan Starthour = HrAttSystemList[E.AttendanceID].StartHour;
                            DateTime TransDate = record.TransDate;
                            int shifttime = HrAttSystemList[E.AttendanceID].ShiftMinutes;

                            //فحص رمضان
                            if (HrAttSystemList.ContainsKey(E.AttendanceID) && HrAttSystemList[E.AttendanceID].isRamadanActive == 'Y')
                                if (TransDate.Date >= HrAttSystemList[E.AttendanceID].StartDateRam.Date && TransDate.Date <= HrAttSystemList[E.AttendanceID].EndDateRam.Date)
                                {
                                    Starthour = HrAttSystemList[E.AttendanceID].StartHourRam;
                                    shifttime = HrAttSystemList[E.AttendanceID].RamShiftMinutes;
                                }



                            // The punch is kept as read: the processing moves it back by its shift minutes.
                            ANR.TransInfo = TransDate;
                            ANR.ShiftMinutes = shifttime;

                            ANR.Edited = "CL";
                            ANR.Processed = 'N';
                            ANR.sysid = E.AttendanceID;
                            // Each row's beforeinsert output is appended to commands, which is
                            // handed to a separate HrAttNotReady after the loop.
                            commands += ANR.beforeinsert("", false);

                            form.ListHrNotRRR.Add(ANR);

                        }
                        else
                        {
                            // An unknown employee makes the result false, which keeps the device
                            // log from being cleared.
                            allTaken = false;
                            if (!form.mssgerrors.Contains("تأكد من تعريف موظف #" + record.EmpId.ToString()))
                                form.mssgerrors.Add("تأكد من تعريف موظف #" + record.EmpId.ToString());
                        }

                    }
                    catch (Exception ex)
                    {
                        // A failure on one record is logged with its message and employee ID, and
                        // the loop moves on to the next record.
                        allTaken = false;
                        if (!form.mssgerrors.Contains("#" + ex.Message + "-" + record.EmpId.ToString())) form.mssgerrors.Add("#" + ex.Message + "-" + record.EmpId.ToString());
                    }
                }

                // insert is called for every entry in form.ListHrNotRRR, not only the ones added
                // in this call.
                for (int i = 0; i < form.ListHrNotRRR.Count; i++)
                    form.ListHrNotRRR[i].insert(null);

                HrAttNotReady ANR1 = new HrAttNotReady();
                // The accumulated commands go to beforeinsert with true, after the per-row inserts
                // above.
                ANR1.beforeinsert(commands, true);



                if (theCNTR > 0)
                {
                    ControlsStyle.StatusBarStyle(form.PP, "تمت قراءة (" + theCNTR.ToString() + ") سجلات بنجاح", false, 20, 850, 60, 488, 2000, false, null, true);
                    // Only this path can return true; a run with no records visited falls through
                    // to false.
                    return allTaken;
                }
                else
                {
                    ControlsStyle.StatusBarStyle(form.PP, "لم يتم العثور على أية بيانات", true, 20, 850, 60, 488, 2000, false, null, true);
                }


            }
            catch (Exception ex)
            {
                // Any exception outside the per-record catch, such as while loading the systems or
                // employees, lands here and the method returns false.
                form.settext("Errot Connection");
                if (!form.mssgerrors.Contains("تأكد من توصيل الساعة")) form.mssgerrors.Add("تأكد من توصيل الساعة");
                ControlsStyle.StatusBarStyle(form.PP, "تأكد من توصيل الساعة", true, 20, 850, 60, 488, 2000, false, null, true);
            }
            finally
            {
                form.ManageGui();
            }
            return false;
        }

    }   //End of Class
}   //End Of NameSpace
