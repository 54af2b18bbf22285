/*
 * Keeps one WebSocket link from this program to a relay server and answers each message the relay
 * sends over it. ConnectAsync opens the link, starts ReceiveLoopAsync in the background and
 * registers with a REG message. Each incoming message passes through HandleResponse to Answer,
 * which checks the licence id and then hands Android data to HTTPDataParser or runs the message's
 * SQL in DoQuery; the changed holder is sent back. The static _ws and _cts are shared by every
 * method and are replaced or disposed together. When the link drops, _ReconnectLoopAsync retries
 * with growing delays until it connects or finds no URL, while CloseAsync sets _closing so a
 * deliberate close is not redialled.
 */
using SelveLor.Global;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Connections.ItqanServer;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MySql.Data.MySqlClient;

namespace ClientHttpServer.Classes
{
    /// <summary>
    /// The link of the database to the relay server (option HTTP-Web-Server): the service 003_ClientHttpServer
    /// runs it, and so does the program (Android.WebBased, the screen Connections.HTTPServer.ClientHttpServer);
    /// Answer is the handling of one message, which the program's own server (ITQANHTTPSERVER) shares.
    /// </summary>
    public class ClientAsyncHttpServer
    {

        public const int ServerSidePort = 8010;


        /// <summary>
        /// The socket and its token source, shared by all methods; ConnectAsync replaces both and
        /// _DisposeSocket disposes and nulls both, so code reading them checks for null first.
        /// </summary>
        public static ClientWebSocket _ws;
        public static CancellationTokenSource _cts;


        // ----------------- Reconnect Settings -----------------
        private const int MaxReconnectAttempts = -1;   // -1 = لا نهائي
        /// <summary>
        /// Delay for attempt n is ReconnectBaseDelayMs times 2^(n-1), capped at
        /// ReconnectMaxDelayMs: 2 s, 4 s, 8 s, 16 s, 32 s, then 60 s from the sixth attempt on,
        /// since 64 s is over the cap.
        /// </summary>
        private const int ReconnectBaseDelayMs = 2000; // قاعدة التأخير
        private const int ReconnectMaxDelayMs = 60000; // حد أقصى 60 ثانية
        /// <summary>
        /// Set while _ReconnectLoopAsync runs; a loop started while it is set, from the receive
        /// loop or from a failing ConnectAsync, returns at once instead of dialling alongside.
        /// </summary>
        private static volatile bool _isReconnecting = false;
        /// <summary>
        /// Fallback for _ResolveServerUrl when the system option is blank or unreadable; written by
        /// ConnectAsync and by _ResolveServerUrl.
        /// </summary>
        private static string _lastServerUrl = null;
        /// <summary>Set while CloseAsync closes the link, which then is not dialled again.</summary>
        private static volatile bool _closing = false;



        // ----------------- Main Connect -----------------
        public static async Task ConnectAsync(string HTTP_Web_Server)
        {
            // Any failure below, from a bad URI to a refused connection or a failed REG send, is
            // caught here, logged and handed to the reconnect loop rather than thrown to the
            // caller.
            try
            {
                // إذا كان الاتصال مفتوحًا أو كان المسار فارغًا فلا تحاول الاتصال
                if ((_ws != null && _ws?.State == WebSocketState.Open) || string.IsNullOrWhiteSpace(HTTP_Web_Server))
                    return;

                // خزّن آخر URL صحيح لاستخدامه في إعادة الاتصال
                _lastServerUrl = HTTP_Web_Server;
                // Cleared so that a link dialled after CloseAsync can be redialled when it drops;
                // the reconnect loop calls CloseAsync before each attempt and relies on this
                // reset.
                _closing = false;

                // Disposes a socket left in a non-open state, and its token source, before new
                // ones replace them.
                _DisposeSocket();

                _ws = new ClientWebSocket();
                // Its token goes to the receive loop; CloseAsync cancels it to stop that loop's
                // pending read.
                _cts = new CancellationTokenSource();

                Functions.AppendLog( $"Connecting to {HTTP_Web_Server} …");
                // No token is passed, so CloseAsync cannot cancel a connect that is still pending.
                await _ws.ConnectAsync(new Uri(HTTP_Web_Server), CancellationToken.None);
                Functions.AppendLog("Connected!");

                // Fire-and-forget receive loop
                _ = Task.Run(() => ReceiveLoopAsync(_cts.Token));

                

                // تفعيل الترخيص على السيرفر
                HttpHolder holder = new HttpHolder();


                // Registers with the relay: an admin with no local licence id registers as 10001,
                // the same default Answer applies; everyone else uses GlobalVars.LocalCusId. The
                // receive loop already runs, so the relay's reply to this message is handled
                // there.
                if (Functions.IsAdmin() && string.IsNullOrWhiteSpace(GlobalVars.LocalCusId ))
                {
                    holder.CustomerId = "10001";
                }
                else
                {
                    holder.CustomerId = GlobalVars.LocalCusId;
                }

                holder.HttpOperationType = HttpOperationType.REG;
                holder.UserId = UserParameter.CurrentUser.UserId;
                holder.Data = "Reg Server";
                // Sent only if the link is still open; see SendMessageAsync.
                await SendMessageAsync(holder);




            }
            catch (Exception ex)
            {
                // A ConnectAsync started by the reconnect loop also lands here; the loop started
                // below then returns at once because _isReconnecting is set.
                Functions.AppendLog($"ERROR (ConnectAsync): {ex.Message}");


                // ابدأ حلقة إعادة الاتصال فورًا عند فشل الاتصال
                _ = Task.Run(() => _ReconnectLoopAsync());
            }
        }




        // ----------------- Send -----------------
        static async Task SendMessageAsync(HttpHolder holder)
        {
            // Serializes the whole holder into one UTF-8 text frame; when the socket is null or
            // not open the message is dropped without error, yet the log line is still written.
            string json = JsonConvert.SerializeObject(holder);
            byte[] buffer = Encoding.UTF8.GetBytes(json);

            if (_ws?.State == WebSocketState.Open)
                await _ws.SendAsync(new ArraySegment<byte>(buffer), WebSocketMessageType.Text, true, CancellationToken.None);

            // تسجيل الإرسال (اختياري)
            try { Functions.AppendLog($"Out Comming [{holder.CustomerId}|{holder.UserId}] " + holder.HttpOperationType); } catch { }
        }

        // ----------------- Receive Loop -----------------
        static async Task ReceiveLoopAsync(CancellationToken ct)
        {
            // Declared outside the try so the error reply in the catch reuses the customer and
            // user ids of the failing message when it was already parsed.
            HttpHolder holder = null;
            // A message longer than 4096 bytes arrives over several reads; the do-while below
            // appends each until EndOfMessage.
            var buffer = new byte[4096];
            while (!ct.IsCancellationRequested && _ws.State == WebSocketState.Open)
            {
                holder = null;
                try
                {
                    var msg = "";
                        using (var ms = new MemoryStream())
                        {
                            WebSocketReceiveResult result;
                            do
                            {
                                result = await _ws.ReceiveAsync(new ArraySegment<byte>(buffer), ct);
                                // A close frame ends this loop: the close is answered, and unless
                                // CloseAsync is under way the reconnect loop is started.
                                if (result.MessageType == WebSocketMessageType.Close)
                                {
                                    Functions.AppendLog("Server closed connection.");
                                // cleanly close then reconnect
                                try
                                {
                                        await _ws.CloseAsync(WebSocketCloseStatus.NormalClosure, "Closing", ct);
                                    }
                                    catch { }

                                    if (!_closing)
                                        _ = Task.Run(() => _ReconnectLoopAsync());
                                    return;
                                }
                                ms.Write(buffer, 0, result.Count);
                                // msg holds the text of every fragment, joined in arrival order.
                                msg += Encoding.UTF8.GetString(buffer, 0, result.Count);
                            }
                            while (!result.EndOfMessage);
                            ms.Seek(0, SeekOrigin.Begin);
                        }

                // An exception here, or a null holder failing on the next line, goes to the catch
                // and is treated as a receive error.
                holder = Functions.Deserialize<HttpHolder>(msg);

                Functions.AppendLog($"Comming Data [{holder.CustomerId} | {holder.UserId}] " + holder.HttpOperationType);



                    // Answers and replies before the next read, so messages are handled one at a
                    // time in arrival order.
                    await HandleResponse(holder);

                    holder = null;
                }
                catch (Exception ex)
                {
                    // The link was closed (CloseAsync): it stays closed.
                    if (_closing || ct.IsCancellationRequested)
                        break;
                    // A message that could not be parsed gets a fresh holder, so its ERROR reply
                    // carries no ids.
                    if (holder == null)
                    {
                        holder = new HttpHolder();
                    }
                    // The exception text goes back to the relay as an ERROR message; a failed send
                    // is ignored.
                    holder.Data = ex.Message;
                    holder.HttpOperationType = HttpOperationType.ERROR;
                    try { await SendMessageAsync(holder); } catch { }
                    Functions.AppendLog("Receive error: " + ex.Message);


                    // Kick off reconnect on any other receive error
                    _ = Task.Run(() => _ReconnectLoopAsync());
                    // After this break the check below the loop also starts a reconnect loop when
                    // the token was not cancelled.
                    break;
                }
            }


            // If we exit the loop because the token wasn't cancelled, assume disconnect
            if (!ct.IsCancellationRequested && !_closing)
            {
                // Reached when the socket left the Open state without a close frame or an
                // exception, or after the break above.
                Functions.AppendLog("WebSocket left Open state unexpectedly – reconnecting.");
                _ = Task.Run(() => _ReconnectLoopAsync());
            }
        }



        // ----------------- Reconnect Loop (infinite/backoff) -----------------
        static async Task _ReconnectLoopAsync()
        {
            // A call made while a loop runs returns here doing nothing; the finally block clears
            // the flag on every exit, including a missing URL.
            if (_isReconnecting) return;
            _isReconnecting = true;

            try
            {
                int attempt = 0;

                // احصل على أحدث عنوان ممكن: من الإعدادات ثم من آخر URL الصحيح
                var url = _ResolveServerUrl();
                // With no URL from the option or an earlier connect there is nothing to dial, so
                // the loop ends.
                if (string.IsNullOrWhiteSpace(url))
                {
                    Functions.AppendLog("Reconnect aborted: server URL is missing.");
                    return; // لا توجد جهة لإعادة الاتصال بها
                }

                while (true)
                {
                    attempt++;

                    // Attempt 1 waits 2000 ms, attempt 3 waits 2000 * 4 = 8000 ms, attempt 6 would
                    // be 64000 ms and is cut to 60000; the log shows whole seconds.
                    int delay = Math.Min(ReconnectBaseDelayMs * (int)Math.Pow(2, attempt - 1), ReconnectMaxDelayMs);
                    Functions.AppendLog($"Reconnect attempt #{attempt} in {delay / 1000}s …");
                    await Task.Delay(delay);

                    // Disposes the previous socket and token source and cancels an old receive
                    // loop before dialling; it also sets _closing, which ConnectAsync clears
                    // again.
                    await CloseAsync();

                    try
                    {
                        // حدّث العنوان مرة أخرى قبل محاولة الاتصال (قد تكون قيمته تغيّرت)
                        url = _ResolveServerUrl();
                        if (string.IsNullOrWhiteSpace(url))
                        {
                            Functions.AppendLog("Reconnect aborted: server URL is missing.");
                            return;
                        }

                        // ConnectAsync logs its error and throws none (the loop it would start is this one,
                        // still running): a link that is not open is a failed attempt.
                        await ConnectAsync(url);
                        if (_ws?.State != WebSocketState.Open)
                            throw new Exception("not connected");
                        Functions.AppendLog($"Reconnected successfully on attempt #{attempt}.");
                        return; // خرجنا من الحلقة عند النجاح
                    }
                    catch (Exception ex)
                    {
                        // The flag stays set between attempts, so receive loops or ConnectAsync
                        // failures in the meantime start no second loop.
                        _isReconnecting = true;
                        Functions.AppendLog($"Reconnect attempt #{attempt} failed: {ex.Message}");
                    }
                }
            }
            finally
            {
                // Cleared on success, on a missing URL and on any other exit, so a later drop can
                // start a new loop.
                _isReconnecting = false;
            }
        }

        // ----------------- Reconnect shortcut -----------------
        static async Task Reconnect()
        {
            // Closing first sets _closing, so the ending receive loop starts no loop of its own;
            // then one reconnect loop runs in the background.
            await CloseAsync();
            _ = Task.Run(() => _ReconnectLoopAsync());
        }



        // ----------------- Close -----------------
        public static async Task CloseAsync()
        {
            // Set before closing so the receive loop, seeing the close or the cancellation, breaks
            // out without sending an error or dialling again.
            _closing = true;
            try
            {
                if (_ws?.State == WebSocketState.Open)
                    await _ws.CloseAsync(WebSocketCloseStatus.NormalClosure, "Client closing", CancellationToken.None);
            }
            catch { /* قد يكون قد أُغلق بالفعل */ }
            finally
            {
                // Cancelling stops the receive loop's pending ReceiveAsync; disposal still runs
                // when the close handshake failed.
                try { _cts?.Cancel(); } catch { }
                _DisposeSocket();
            }
        }

        // ----------------- Helpers -----------------
        private static void _DisposeSocket()
        {
            try { _ws?.Dispose(); } catch { }
            try { _cts?.Dispose(); } catch { }
            _ws = null;
            _cts = null;
        }

        /// <summary>
        /// Prefers the HTTP-Web-Server system option, skipping a blank value or 9999, and stores
        /// what it returns in _lastServerUrl; if the option is unusable or reading it throws, the
        /// last URL used is returned, which may be null.
        /// </summary>
        private static string _ResolveServerUrl()
        {
            // فضّل إعداد النظام إن وُجد
            try
            {
                var opt = SystemOptions.GetVal("HTTP-Web-Server");
                if (!string.IsNullOrWhiteSpace(opt) && !opt.Equals("9999", StringComparison.Ordinal))
                {
                    _lastServerUrl = opt; // احفظ آخر صحيح
                    return opt;
                }
            }
            catch { /* تجاهل أية أخطاء قراءة الخيارات */ }

            // خلاف ذلك، ارجع لآخر URL صحيح استخدمناه
            return _lastServerUrl;
        }


        static async Task HandleResponse(HttpHolder holder)
        {
            // Answer rewrites the holder in place and the same object is sent back, so the reply
            // keeps the request's ids unless Answer changed them.
            await Answer(holder);
            await SendMessageAsync(holder);
        }

        /// <summary>Turns the message into its answer: refused (UNREG) for another licence id, else the Android data taken or given, or the query's result.</summary>
        public static async Task Answer(HttpHolder holder)
        {

            // For an admin, a blank id on either side is filled, and the global LocalCusId is
            // changed too. Example: LocalCusId blank and message id 555 gives 10001 on both, so
            // the check below passes; LocalCusId 20002 with a blank message id gives 20002.
            if (Functions.IsAdmin())
            {
                if (String.IsNullOrWhiteSpace(holder.CustomerId) || String.IsNullOrWhiteSpace(GlobalVars.LocalCusId))
                {
                    holder.CustomerId = String.IsNullOrWhiteSpace(GlobalVars.LocalCusId) ? "10001" : GlobalVars.LocalCusId;
                    GlobalVars.LocalCusId = holder.CustomerId;
                }
                    
            }

            // التحقق من رقم الترخيص
            if (holder.CustomerId != GlobalVars.LocalCusId)
            {
                // Any mismatch refuses the message with UNREG and the local id in Data; types
                // other than AND_EXPORT and AND_IMPORT go on to DoQuery.
                holder.HttpOperationType = HttpOperationType.UNREG;
                holder.Data = "رقم الترخيص غير متطابق " + GlobalVars.LocalCusId;
            }
            else if (holder.HttpOperationType == HttpOperationType.AND_EXPORT)
            {
                //استقبال بيانات من تطبيق الموبايل اندرويد
                if (await HTTPDataParser.ParseCommingData(holder))
                {
                    // ParseCommingData decides success; the Android data is answered with RESPONSE
                    // or ERROR and a short text.
                    holder.HttpOperationType = HttpOperationType.RESPONSE;
                    holder.Data = "تم قبول البيانات";
                }
                else
                {
                    holder.HttpOperationType = HttpOperationType.ERROR;
                    holder.Data = "Error Retry Later";
                }
            }
            else if (holder.HttpOperationType == HttpOperationType.AND_IMPORT)
            {
                //طلب استقبال بيانات من تطبيق الموبايل اندرويد
                await HTTPDataParser.PrepareOutcomeData(holder, holder.UserId.ToString(), holder.DefProfile);
            }

            else
            {
                //تنفيذ استعلام
                await DoQuery(holder);
            }
        }


        internal static string GetStringPOPUP(HttpHolder holder)
        {
            string message = "";
            if (holder.HttpOperationType == HttpOperationType.AND_IMPORT)
            {

                int index = 1;
                if (holder.Data.Contains("0"))
                {
                    message += Environment.NewLine + index++ + ") الحسابات والأرصدة";
                }


                if (holder.Data.Contains("1"))
                {
                    message += Environment.NewLine + index++ + ") الأصناف مع الكميات";
                }


                if (holder.Data.Contains("2"))
                {
                    message += Environment.NewLine + index++ + ") الأسعار";
                }


                if (holder.Data.Contains("3"))
                {
                    message += Environment.NewLine + index++ + ") صور الأصناف";
                }


                if (holder.Data.Contains("4"))
                {
                    message += Environment.NewLine + index++ + ") إعدادات الشاشة";
                }

                if (holder.Data.Contains("5"))
                {
                    message += Environment.NewLine + index++ + ") الشيكات";
                }
                    
                message = "تطبيق " + Functions.getLangStr(holder.Version?.ToString(), "") + " يود الوصول إلى" + message;
            }

            else if (holder.HttpOperationType == HttpOperationType.AND_EXPORT)
            {

                // Data holds a ClassesHolder as JSON; each non-null part adds its name and a
                // two-character separator, and a money part with CheckImgsStr adds a second entry
                // for cheque images.
                ClassesHolder wrappedData = Newtonsoft.Json.JsonConvert.DeserializeObject<ClassesHolder>(holder.Data);
                if (wrappedData.cMoney != null)
                {
                    message = "السندات، ";
                }
                if (wrappedData.cOrder != null)
                {
                    message += "الطلبيات، ";
                }
                if (wrappedData.cInvoice != null)
                {
                    message += "الفواتير، ";
                }
                if (wrappedData.cMoney != null && wrappedData.cMoney.CheckImgsStr != null)
                {
                    message += "السندات مع صور الشيكات، ";
                }

                if (wrappedData.cImage != null)
                {
                    message += "المرفقات، ";
                }

                if (wrappedData.cTransfer != null)
                {
                    message += "النقل الداخلي، ";
                }




                if (!String.IsNullOrWhiteSpace(message))
                {
                    // Drops the last separator, comma and space; with no part present the
                    // parentheses stay empty.
                    message = message.Substring(0, message.Length - 2);
                }




                message = "هناك بيانات قادمة من" + "\n" + "تطبيق " + Functions.getLangStr(holder.Version?.ToString(), "") + "\n" + "( " + message + " )";
            }




            return message;
        }


        /// <summary>
        /// Runs holder.Data as SQL text on a temporary connection; the result replaces Data and the
        /// type becomes RESPONSE. Types other than SELECT, INSERT, UPDATE and DELETE are returned
        /// unchanged.
        /// </summary>
        private static async Task DoQuery(HttpHolder holder)
    {
        MySqlConnection con = null;
        System.Data.Common.DbDataReader reader = null;
        try
        {
            con = await MySQLClass.GetTempConnectionAsync();
                    
                MySqlCommand cmd = con.CreateCommand();
                Users.GetCurrentUser(cmd);
                cmd.CommandText = holder.Data;

                


                if (holder.HttpOperationType == HttpOperationType.SELECT)
                {
                    System.Data.DataTable dt = new System.Data.DataTable();
                    // The table is serialized as indented JSON, one object per row.
                    await new MySqlDataAdapter(cmd).FillAsync(dt);

                    holder.Data = Newtonsoft.Json.JsonConvert.SerializeObject(dt, Newtonsoft.Json.Formatting.Indented);
                    holder.HttpOperationType = HttpOperationType.RESPONSE;
                }

                else if (holder.HttpOperationType == HttpOperationType.INSERT)
                {
                    int iRet = await cmd.ExecuteNonQueryAsync();
                    // An INSERT that produced an auto-increment id answers with that id, else with
                    // the row count: id 42 gives 42, otherwise for example 3 row(s) affected.
                    holder.Data =  cmd.LastInsertedId > 0 ? $"{cmd.LastInsertedId}" : $"{iRet} row(s) affected.";
                    holder.HttpOperationType = HttpOperationType.RESPONSE;
                }

                else if (holder.HttpOperationType == HttpOperationType.UPDATE || holder.HttpOperationType == HttpOperationType.DELETE)
                {
                    int iRet = await cmd.ExecuteNonQueryAsync();
                    holder.Data = $"{iRet} row(s) affected.";
                    holder.HttpOperationType = HttpOperationType.RESPONSE;
                }
            
        }
        catch (Exception ex)
        {
            // Any failure, from opening the connection to the SQL itself, returns the exception
            // message as ERROR instead of throwing.
            holder.Data = ex.Message;
                    holder.HttpOperationType = HttpOperationType.ERROR;
        }
        finally
            {
                try { reader?.Close(); } catch { }
                // Closing runs on every path; a failed close, or a connection that was never
                // opened, is ignored.
                try { await con.CloseAsync(); } catch { }
        }
    }

}

}
