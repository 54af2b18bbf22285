/*
 * Saves and restores the state of an Orders24 form as a binary-serialized list of dictionaries:
 * the scroll panel's control data, with a copy of the order added to its first entry. Export and
 * import go through file dialogs, and import resolves types only through InvoiceBinder. Auto-save
 * runs a five-second timer on the form that, while form.isWarning is set, rewrites one numbered
 * file in a dated DBackUpTmp folder. When the form ends, that file is moved into the matching
 * DBackUp folder under a new name and rewritten. The timer and file name live on the form, so
 * AutoSaveRunning must come before the ticks, and EndDBackUpTimer or StopAutoSave stops them.
 */
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Itqan2024.Global24;
using SelveLor.Style;
using SelveLor.Welcome.Globals;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;

namespace SelveLor.Itqan2024.Helper24.Helpers
{
    class Serializer
    {
        public static async Task ExportAsk(Orders24 form)
        {
            // Export is refused while the form is still adding a record or has no order, since the
            // exported data carries a copy of form.order.
            if (form.ProcessType == Global24.ProcessType.Add || form.order == null)
            {
                Global24.Messages.Show(form, "الرجاء تأكيد الحفظ");
                return;
            }
            // The copy is taken before the dialog opens, so the file holds the state at the moment
            // of the request.
            var listNew = await CopyDictionaryList(form);
            var dialogSaveInvoice = new SaveFileDialog();
            dialogSaveInvoice.DefaultExt = "Invoice";
            dialogSaveInvoice.FileName = "Buy.Invoice";
            dialogSaveInvoice.Filter = "Invoice or Order (*.*Invoice*,*.*Order*) | *.Invoice;*.Order";
            if (dialogSaveInvoice.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Serialize rethrows any file error, so it is shown here and the success
                    // message is skipped.
                    await Serialize(listNew, dialogSaveInvoice.FileName);
                }
                catch (Exception ex)
                {
                    Global24.Messages.Show(form, ex.Message);
                    return;
                }
                Global24.Messages.Show(form, "تم تصدير الفاتورة بنجاح");
            }
        }

        public static async Task<List<Dictionary<string,object>>?> ImportAsk()
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "Invoice or Order (*.*Invoice*,*.*Order*) | *.Invoice;*.Order";
            openFileDialog1.InitialDirectory = Application.ExecutablePath + @"/UserFiles/Inv_AutoSave/";

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                List<Dictionary<string, object>>? myDictionary = null;
                // Any failure leaves myDictionary null: a binder refusal, a read error, or a root
                // object that is not this list type (the cast throws). The caller gets null both
                // for a cancelled dialog and for an unreadable file.
                try
                {
                    using (var f_fileStream = File.OpenRead(openFileDialog1.FileName))
                    {
                        BinaryFormatter f_binaryFormatter = new() { Binder = new InvoiceBinder() };
                        myDictionary = (List<Dictionary<string, object>>?)f_binaryFormatter.Deserialize(f_fileStream);
                        f_fileStream!.Close();
                    }
                }
                catch
                {
                }
                return myDictionary;
            }
            return null;
        }

        // The file may come from anyone: only the types that an export writes are read (the lines'
        // values of DataItemControl.GetControlsData and the order of CopyDictionaryList); any other
        // type in it throws, and the import gives null.
        class InvoiceBinder : SerializationBinder
        {
            /// <summary>
            /// Generic entries are open definitions, matched through Admits. The string comparer's
            /// runtime type is listed because a Dictionary&lt;string, object&gt; stores its
            /// comparer in the stream.
            /// </summary>
            static readonly Type[] Allowed = { typeof(List<>), typeof(Dictionary<,>), typeof(KeyValuePair<,>), EqualityComparer<string>.Default.GetType(),
                typeof(string), typeof(object), typeof(System.Drawing.Color), typeof(System.Data.DataTable), typeof(Version),
                typeof(Classes.Orders), typeof(OrdersDet), typeof(OrdersDetProfiles), typeof(ItemSerialNew), typeof(OrderItemSerial), typeof(ItemUnitEquivalent), typeof(NotesTypes) };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Type.GetType returns null when the assembly-qualified name cannot be loaded, and
                // that case is refused like a type outside the list.
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || !Admits(type))
                    throw new SerializationException(typeName);
                return type;
            }

            /// <summary>
            /// The check recurses into generic arguments. For List&lt;Dictionary&lt;string,
            /// object&gt;&gt;, List&lt;&gt; is listed, and so are Dictionary&lt;,&gt;, string and
            /// object, so the type is admitted. List&lt;int&gt; is refused because int is not
            /// listed.
            /// </summary>
            static bool Admits(Type type) => Array.IndexOf(Allowed, type) >= 0
                || type.IsGenericType && Array.IndexOf(Allowed, type.GetGenericTypeDefinition()) >= 0 && Array.TrueForAll(type.GetGenericArguments(), Admits);
        }

        /// <summary>
        /// FromStart true writes or overwrites the running temp file; false finalizes it into the
        /// backup folder. Every exception is swallowed, so callers never see a failure.
        /// </summary>
        public static async Task SerializeData(Orders24 form,bool FromStart = true,bool ASKWhere = false)
        {
            try
            {
                Global24.StaticVars.LogStage(form, "Start ", "SerializeData");
                List<Dictionary<string, object>>? listNew = await CopyDictionaryList(form);
                // The folders are relative to the current working directory and nested by
                // year-month, then by day, using the GlobalVars formats.
                string StartDirName = Path.Combine("UserFiles//DBackUpTmp", DateTime.Now.ToString(GlobalVars.YearMonthFileFormat));
                string EndDirName = Path.Combine("UserFiles//DBackUp", DateTime.Now.ToString(GlobalVars.YearMonthFileFormat));
                StartDirName = Path.Combine(StartDirName, DateTime.Now.ToString(GlobalVars.DayFileFormat));
                EndDirName = Path.Combine(EndDirName, DateTime.Now.ToString(GlobalVars.DayFileFormat));

                if (!Directory.Exists(StartDirName))
                    Directory.CreateDirectory(StartDirName);
                if (!Directory.Exists(EndDirName))
                    Directory.CreateDirectory(EndDirName);

                // The next number comes from the number before the first '-' in each name in the
                // target folder. For example, with 3-7-Start-x and 12-7-Start-y present, max
                // becomes 12 and the new file starts with 13.
                long max = 0;
                try
                {
                    string[] FilesINDir = Directory.GetFiles(FromStart ? StartDirName : EndDirName, "*");
                    foreach (var item in FilesINDir)
                    {
                       var v = long.Parse(Path.GetFileName(item).Split(['-'],2)[0]);
                        if (v > max)
                            max = v;
                    }
                }
                catch
                {
                    // If any name does not start with a number, parsing throws and the file count
                    // is used instead.
                    max = Directory.GetFiles(FromStart ? StartDirName : EndDirName, "*").Length;
                }
                string Id = "";

                // Temp files are tagged Start. Final files get the invoice or order id, or Closed
                // when that id is 0.
                if (FromStart)
                    Id = "Start";
                else if ((form.formType == Global24.FormType.Invoice ? form.invoice.InvoiceId : form.order.OrderId) == 0)
                    Id = "Closed";
                else
                    Id = (form.formType == Global24.FormType.Invoice ? form.invoice.InvoiceId : form.order.OrderId).ToString();

                if (FromStart)
                {
                    // The name is fixed on the first tick and kept on the form, so later ticks
                    // overwrite the same temp file instead of adding new ones.
                    if (string.IsNullOrWhiteSpace(form.SerializerFileName))
                        form.SerializerFileName = $"{++max}-{UserParameter.CurrentUser.UserId}-{Id}-{form.opType}.{form.formType}";
                    StartDirName = Path.Combine(StartDirName, form.SerializerFileName);
                    await Serialize(listNew, StartDirName);
                }
                else
                {
                    string FileOLDName = form.SerializerFileName;
                    form.SerializerFileName = $"{++max}-{UserParameter.CurrentUser.UserId}-{Id}-{form.opType}.{form.formType}";
                    // The move precedes the rewrite, so the temp file leaves DBackUpTmp. If it is
                    // missing, Move throws, nothing is written, and the name is kept.
                    File.Move(Path.Combine(StartDirName, FileOLDName), Path.Combine(EndDirName, form.SerializerFileName));
                    await Serialize(listNew, Path.Combine(EndDirName, form.SerializerFileName));

                    // Clearing the name makes the next auto-save start a new temp file.
                    form.SerializerFileName = "";
                }
            }
            catch (Exception)
            {
            }
            // Reached even after a failure, because the catch above swallows it.
            Global24.StaticVars.LogStage(form, "End ", "SerializeData");
        }

        static async Task Serialize(List<Dictionary<string, object>> myDictionary,string filename)
        {
            try
            {
                using (var f_fileStream = new FileStream(filename, FileMode.Create, FileAccess.Write))
                {
                    // FileMode.Create truncates an existing file, so each call replaces the whole
                    // content.
                    BinaryFormatter f_binaryFormatter = new();
                    f_binaryFormatter.Serialize(f_fileStream, myDictionary);
                    f_fileStream.Close();
                }
            }
            catch
            {
                // Rethrowing lets ExportAsk show the error, while SerializeData swallows it.
                throw;
            }
        }

        static async Task<List<Dictionary<string, object>>> CopyDictionaryList(Orders24 form)
        {
            // The list is copied so that adding the order entry leaves form.ItemVScroll.listCtrls
            // unchanged. Indexing [0] needs at least one entry, and Add throws if that entry
            // already has an order key.
            List<Dictionary<string, object>> listNew = Functions.CopyObject(form.ItemVScroll.listCtrls);
            listNew[0].Add("order", Functions.CopyObject(form.order));//to save all order values to show them later when open old serilizers
            return listNew;
        }
        public static async Task AutoSaveRunning(Orders24 form)
        {
            if (!Global24.StaticVars.AutoSave)
                return;
            // The timer is built once per form, and its handler captures the form. Later calls
            // only re-enable it.
            if (form.DBackUpTimer == null)
            {
                form.DBackUpTimer = new System.Timers.Timer((double)5000);
                form.DBackUpTimer.Elapsed += new ElapsedEventHandler((object sender, ElapsedEventArgs e) => DBackUpTimer_Elapsed(sender, e, form));
            }
            form.DBackUpTimer.Enabled = true;
        }

        public static async Task StopAutoSave(Orders24 form)
        {
            try
            {
                if (form.DBackUpTimer != null)
                {
                    form.DBackUpTimer.Enabled = false;
                    form.DBackUpTimer.Stop();
                    form.DBackUpTimer.Dispose();
                }
            }
            catch
            {
            }
            finally
            {
                // Cleared in finally even if disposing threw, so AutoSaveRunning builds a fresh
                // timer next time.
                form.DBackUpTimer = null;
            }
        }
        private static async void DBackUpTimer_Elapsed(object sender, ElapsedEventArgs e, Orders24 form)
        {
            // Ticks do nothing unless the form is flagged, but the timer keeps running.
            if (!form.isWarning) return;
            try
            {
                Console.WriteLine("SerializeData Called >>>");
                // Disabling the timer during the save stops further Elapsed events from starting
                // overlapping writes to the same file.
                form.DBackUpTimer.Enabled = false;
                await SerializeData(form,true);
                form.DBackUpTimer.Enabled = true;
            }
            catch
            {
            }
            finally
            {
            }
        }

        /// <summary>
        /// The timer is stopped first so no tick rewrites the temp file while it is being
        /// finalized.
        /// </summary>
        public static async Task EndDBackUpTimer(Orders24 form,bool SaveEndFile = false)
        {
            if (form.DBackUpTimer != null)
            {
                try
                {
                    form.DBackUpTimer.Enabled = false;
                    form.DBackUpTimer.Stop();
                    form.DBackUpTimer.Dispose();
                    form.DBackUpTimer = null;
                }
                catch
                {
                }
            }

            try
            {
                // Finalizing needs a temp file name, so nothing is written when no tick has saved
                // since the last finalize.
                if (SaveEndFile && !string.IsNullOrWhiteSpace(form.SerializerFileName))
                    await SerializeData(form,false);
            }
            catch { }
        }
     
        /// <summary>
        /// Lists the files still in today's temp folder, left by forms that were not finalized, and
        /// shows one alert per file.
        /// </summary>
        public static async Task OpenNotTmpFiles(Orders24 form)
        {
            if (!Global24.StaticVars.AutoSave)
                return;
            try
            {
                string StartDirName = Path.Combine("UserFiles//DBackUpTmp", DateTime.Now.ToString(GlobalVars.YearMonthFileFormat));
                StartDirName = Path.Combine(StartDirName, DateTime.Now.ToString(GlobalVars.DayFileFormat));

                if (Directory.Exists(StartDirName))
                {
                    // The file list is read on the calling thread. The alerts are posted to the
                    // home form's UI thread with BeginInvoke, since they create controls.
                    string[] files = Directory.GetFiles(StartDirName);
                     
                    Welcome.StartForm.myHome!.BeginInvoke(new MethodInvoker(() =>
                    {
                        string FileName = "";
                        int i = 0;
                        foreach (string file in files)
                        {
                            var alertMsg = new CustomAlertBox(null);
                            FileName = "Open " + Path.GetFileName(file);
                            // Alert types cycle Success, Warning, Error, Info. After case 3, i
                            // becomes -1 and then 0, so the fifth file shows Success again.
                            switch (i)
                            {
                                case 0:
                                    alertMsg.showAlert(FileName, CustomAlertBox.enmType.Success);
                                    break;
                                case 1:
                                    alertMsg.showAlert(FileName, CustomAlertBox.enmType.Warning);
                                    break;
                                case 2:
                                    alertMsg.showAlert(FileName, CustomAlertBox.enmType.Error);
                                    break;
                                case 3:
                                    alertMsg.showAlert(FileName, CustomAlertBox.enmType.Info);
                                    i = -1;
                                    break;
                            }
                            ++i;
                        }
                    }));
                }
            }
            catch
            {
            }
        }

    }
}
