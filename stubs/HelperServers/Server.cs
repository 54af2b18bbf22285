// Stand-in for the web servers that the helper programs talk to and that can't be had here (012's sync
// endpoint, 010's order service, 005's image server, 009's support server, and 001's web import and export, orders link,
// update server, SMS gateway, delivery link and the web server of its files): one small HTTP server on 127.0.0.1 that
// does their work on files in its folder. The programs reach it through the settings they already read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace HelperServers
{
    public class Server : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        /// <summary>Where the server keeps what it holds.</summary>
        public string Folder { get; }

        public string Address { get; }

        public Server(int port, string folder)
        {
            Folder = folder;
            Address = "127.0.0.1:" + port;
            listener.Prefixes.Add("http://" + Address + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch { return; }
                byte[] bytes;
                try
                {
                    string path = context.Request.Url.AbsolutePath;
                    string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    var form = Fields(context.Request.Url.Query.TrimStart('?'));
                    foreach (var field in Fields(body)) form[field.Key] = field.Value;
                    string file = Served(path);
                    bytes = file != null ? File.ReadAllBytes(file)
                        : path.EndsWith("/fun.php") ? Support(JObject.Parse(form["data"]))
                        : Encoding.UTF8.GetBytes(Answer(path, form, body));
                }
                catch (Exception ex)
                {
                    context.Response.StatusCode = ex is FileNotFoundException ? 404 : 500;
                    bytes = Encoding.UTF8.GetBytes(ex.Message);
                }
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        /// <summary>A file of the folder, named by the path, as a web server over the folder serves it (001's files, which
        /// 001 keeps in its UserFiles folder, and 005's profile pictures in Profil/); the names are matched without case,
        /// as on the Windows server that 001's callers name them for ("items" and "Items"). Null when there is none.</summary>
        private string Served(string path)
        {
            string file = Folder;
            foreach (string name in Uri.UnescapeDataString(path).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                if ((file = Directory.Exists(file) ? Directory.GetFileSystemEntries(file).FirstOrDefault(f => string.Equals(Path.GetFileName(f), name, StringComparison.OrdinalIgnoreCase)) : null) == null)
                    return null;
            return File.Exists(file) ? file : null;
        }

        /// <summary>Fields of a query string or form body, decoded as a web server does.</summary>
        private static Dictionary<string, string> Fields(string text)
        {
            var fields = new Dictionary<string, string>();
            foreach (string pair in text.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                fields[WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq))] = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
            }
            return fields;
        }

        private string Answer(string path, Dictionary<string, string> form, string body)
        {
            if (path.EndsWith("/websync/entries.php"))
                return WebSyncEntries(form["data"]);
            if (path.StartsWith("/orders/"))
                return Orders(form);
            if (path.StartsWith("/apps/itqan/server/"))
                return AccountsItems(Path.GetFileName(path), form, body);
            if (path == "/itqan.php")
                return LinkOrders(DateTime.Parse(form["date1"]), DateTime.Parse(form["date2"]));
            if (path == "/apps/accountingsys/version.php")
                return (string)JObject.Parse(File.ReadAllText(Path.Combine(Folder, "support", "build.json")))["version"];
            if (path == "/apps/accountingsys/suggest.php")
                return Changes(int.Parse(form["v"]));
            if (path == "/api.php")
                return Sms(form);
            if (form.TryGetValue("fun", out string fun) && (fun == "insert" || fun == "showdelete"))
                return Delivery(fun, form);
            throw new FileNotFoundException(path);
        }

        private static JToken Json(string text) =>
            JToken.ReadFrom(new JsonTextReader(new StringReader(text)) { DateParseHandling = DateParseHandling.None });

        /// <summary>A value of a kept row as the text that 001 reads (numbers and dates as they were sent).</summary>
        private static string Text(JToken value) =>
            value == null || value.Type == JTokenType.Null ? "" : value.Type == JTokenType.String ? (string)value : value.ToString(Formatting.None);

        /// <summary>001's import and export of accounts, items and users by the web (ImportAccountsItemsWeb): what a copy
        /// exports is kept by its prefix as websync/PREFIX.TABLE.json (Accounts, Items, ItemUnitEquivalent, ItemBarcodes,
        /// Users), an array of rows that replaces the one before (users one at a time, by UserId); what a copy imports is
        /// made from them: the accounts, or with Users=GetMe the users, as the SQL that inserts them (getAccounts.php), the
        /// items as their lines (get.php: items, units with their prices, barcodes; '♥' between lines, '☂' between parts).</summary>
        private string AccountsItems(string page, Dictionary<string, string> form, string body)
        {
            string dir = Directory.CreateDirectory(Path.Combine(Folder, "websync")).FullName;
            string Kept(string prefix, string table) => Path.Combine(dir, prefix + "." + table + ".json");
            JArray Rows(string prefix, string table) => File.Exists(Kept(prefix, table)) ? (JArray)Json(File.ReadAllText(Kept(prefix, table))) : new JArray();
            switch (page)
            {
                case "InsertAccounts.php":
                case "InsertItems.php":
                    var parts = ((JArray)Json(body)).Cast<JObject>().ToList();
                    string sender = (string)parts.Last()["Prefix"];
                    parts.RemoveAt(parts.Count - 1);
                    if (parts.Count == 0)
                        return "emptydone";
                    if (page == "InsertAccounts.php")
                        parts = new List<JObject> { new JObject { ["Accounts"] = new JArray(parts) } };
                    foreach (var table in parts.SelectMany(p => p.Properties()))
                        File.WriteAllText(Kept(sender, table.Name), table.Value.ToString(Formatting.Indented));
                    return "done";
                case "SaveOneEntryNew.php":
                    var entry = (JObject)Json(form["data"]);
                    var users = Rows((string)entry["Prefix"], "Users");
                    foreach (var same in users.Where(u => Text(u["UserId"]) == Text(entry["User"]["UserId"])).ToList())
                        same.Remove();
                    users.Add(entry["User"]);
                    File.WriteAllText(Kept((string)entry["Prefix"], "Users"), users.ToString(Formatting.Indented));
                    return "done";
                case "getAccounts.php":
                    string name = form.ContainsKey("Users") ? "Users" : "Accounts";
                    var rows = Rows(form["prefix"], name).Cast<JObject>().ToList();
                    if (rows.Count == 0)
                        return "";
                    var columns = rows[0].Properties().Select(p => p.Name).ToList();
                    return "INSERT INTO " + name.ToLower() + " (" + string.Join(",", columns.Select(c => "`" + c + "`")) + ") VALUES " +
                        string.Join(",", rows.Select(r => "(" + string.Join(",", columns.Select(c => r[c] == null || r[c].Type == JTokenType.Null ? "NULL"
                            : "'" + Text(r[c]).Replace("\\", "\\\\").Replace("'", "\\'") + "'")) + ")")) + ";";
                case "get.php":
                    var items = Rows(form["prefix"], "Items");
                    if (items.Count == 0)
                        return "";
                    // An item's line has the fields that 001 reads by their place; the sixth is one that it skips.
                    string[] fields = { "ItemId", "ItemString", "Barcode", "ItemType", "ItemCost", "", "ItemUnit", "ItemParent", "ItemDefStore", "ItemMax",
                        "ItemMin1", "ItemMin2", "ExpDays", "ItemNote", "ChRange", "prop1", "prop2", "prop3", "prop4", "prop5", "prop6", "isActive" };
                    string Lines(JArray list, params string[] names) => string.Join("♥", list.Select(r => string.Join(":", names.Select(n => n == "" ? "" : Text(r[n])))));
                    return Lines(items, fields) + "☂" + Lines(Rows(form["prefix"], "ItemUnitEquivalent"), "Id", "ItemUnit", "Quantity", "theItemId", "SellPrice", "BuyPrice", "PriceListId")
                        + "☂" + Lines(Rows(form["prefix"], "ItemBarcodes"), "Id", "Barcode");
            }
            throw new FileNotFoundException(page);
        }

        /// <summary>001's orders from a link (itqan.php?date1=&amp;date2=): the orders are link/orders.txt, an order's line a
        /// line, "date//account//item//quantity//price//order number"; the lines of the days from date1 to date2 are
        /// the answer, "&lt;br&gt;" between them.</summary>
        private string LinkOrders(DateTime from, DateTime to)
        {
            string file = Path.Combine(Folder, "link", "orders.txt");
            return string.Join("<br>", (File.Exists(file) ? File.ReadAllLines(file) : new string[0]).Where(l => l.Trim() != "")
                .Select(l => new { l, day = DateTime.Parse(l.Split(new[] { "//" }, StringSplitOptions.None)[0]).Date }).Where(o => o.day >= from && o.day <= to).Select(o => o.l));
        }

        /// <summary>001's update details (UpdateDetails): the changes are support/changes.txt, one a line,
        /// "version*number*date*type*details"; suggest.php?updates&amp;v= answers those of the versions up to v (the
        /// installed ones), "&lt;br&gt;" between them, and version.php the version of the build on offer (support/build.json,
        /// as for 009).</summary>
        private string Changes(int version)
        {
            string file = Path.Combine(Folder, "support", "changes.txt");
            return string.Join("<br>", (File.Exists(file) ? File.ReadAllLines(file) : new string[0]).Where(l => l.Trim() != "" && int.Parse(l.Split('*')[0]) <= version));
        }

        /// <summary>001's SMS gateway (api.php?u=user&amp;p=password&amp;n=number&amp;m=message&amp;s=sender): each message is added
        /// to sms/sent.json; "done", or "error" without a user, a number or a message.</summary>
        private string Sms(Dictionary<string, string> form)
        {
            if (new[] { "u", "n", "m" }.Any(f => !form.ContainsKey(f) || form[f].Trim() == ""))
                return "error";
            string file = Path.Combine(Directory.CreateDirectory(Path.Combine(Folder, "sms")).FullName, "sent.json");
            var sent = File.Exists(file) ? JArray.Parse(File.ReadAllText(file)) : new JArray();
            sent.Add(new JObject { ["u"] = form["u"], ["p"] = form.ContainsKey("p") ? form["p"] : "", ["n"] = form["n"], ["m"] = form["m"], ["s"] = form.ContainsKey("s") ? form["s"] : "" });
            File.WriteAllText(file, sent.ToString(Formatting.Indented));
            return "done";
        }

        /// <summary>001's delivery link (the touch screen's option Delivery-Link, an address that the screen follows with
        /// "&amp;fun=..."): fun=insert&amp;body= keeps a copy's order (added to delivery/orders.txt) and answers "INSERT-DONE";
        /// fun=showdelete answers the orders kept, "&lt;br&gt;" between them, and forgets them, or "DELETE-DONE" when none is kept.</summary>
        private string Delivery(string fun, Dictionary<string, string> form)
        {
            string file = Path.Combine(Directory.CreateDirectory(Path.Combine(Folder, "delivery")).FullName, "orders.txt");
            if (fun == "insert")
            {
                File.AppendAllText(file, form["body"] + "<br>");
                return "INSERT-DONE";
            }
            string kept = File.Exists(file) ? File.ReadAllText(file) : "";
            File.Delete(file);
            return kept == "" ? "DELETE-DONE" : kept.Substring(0, kept.Length - "<br>".Length);
        }

        /// <summary>012_WebSyn: takes the posted vouchers, their lines and invoice lines and adds them to the
        /// entries kept for the sender's prefix (websync/PREFIX.json); "emptydone" when there is no voucher.</summary>
        private string WebSyncEntries(string data)
        {
            var parts = JArray.Parse(data).Cast<JObject>().SelectMany(o => o.Properties()).ToDictionary(p => p.Name, p => p.Value);
            var money = (JArray)parts["Money"];
            if (money.Count == 0)
                return "emptydone";
            string file = Path.Combine(Directory.CreateDirectory(Path.Combine(Folder, "websync")).FullName, (string)parts["Prefix"] + ".json");
            var held = File.Exists(file) ? JObject.Parse(File.ReadAllText(file)) : new JObject { ["Money"] = new JArray(), ["MoneyDet"] = new JArray(), ["InvoicesDet"] = new JArray() };
            foreach (string table in new[] { "Money", "MoneyDet", "InvoicesDet" })
                foreach (var row in (JArray)parts[table])
                    ((JArray)held[table]).Add(row);
            File.WriteAllText(file, held.ToString(Formatting.Indented));
            return "done";
        }

        /// <summary>010_OnlinePrinting: the orders waiting to be printed are orders/*.json (one order each, as the
        /// service sends it) and the words orders/words.json; "function=orders" and "function=words" list them, and
        /// "location_id=" (a cashier's orders of that location) or "orderid=" (a kitchen order) marks orders printed,
        /// moving them to orders/printed/.</summary>
        private string Orders(Dictionary<string, string> query)
        {
            string dir = Directory.CreateDirectory(Path.Combine(Folder, "orders")).FullName;
            string printed = Directory.CreateDirectory(Path.Combine(dir, "printed")).FullName;
            string words = Path.Combine(dir, "words.json");
            var waiting = Directory.GetFiles(dir, "*.json").Where(f => f != words).OrderBy(f => f).ToList();
            if (query.TryGetValue("function", out string function))
                return new JObject
                {
                    ["status"] = "success",
                    ["data"] = function == "words" ? (File.Exists(words) ? JArray.Parse(File.ReadAllText(words)) : new JArray())
                        : new JArray(waiting.Select(f => JObject.Parse(File.ReadAllText(f))))
                }.ToString();
            foreach (string file in waiting)
            {
                var order = JObject.Parse(File.ReadAllText(file));
                if ((string)order["order_form"] == "Casher" && query.TryGetValue("location_id", out string location) && (string)order["location_id"] == location
                    || (string)order["order_form"] == "Kitchen" && query.TryGetValue("orderid", out string id) && (string)order["order_id"] == id)
                    File.Move(file, Path.Combine(printed, Path.GetFileName(file)));
            }
            return new JObject { ["status"] = "success" }.ToString();
        }

        /// <summary>009_exp1 (the Support helper's server, fun.php?data=JSON): the build on offer is support/build.json
        /// ({"version","status","changelog","releasedate","url"}) and its archive support/VERSION.zip; feedback is added to
        /// support/feedback.json; one device at a time holds the upload slot (support/upqueue.txt, freed when it reports
        /// its upload complete); a device's backup subscription is support/backupservice/ID.json ({"active","auto"}):
        /// without that file it has none.</summary>
        private byte[] Support(JObject call)
        {
            string dir = Directory.CreateDirectory(Path.Combine(Folder, "support")).FullName, slot = Path.Combine(dir, "upqueue.txt");
            string id = (string)(call["id"] ?? call["deviceid"]), fun = (string)call["fun"];
            var answer = new JObject { ["status"] = true };
            switch (fun)
            {
                case "support.getbuild":
                    string build = Path.Combine(dir, "build.json");
                    answer["status"] = File.Exists(build);
                    if (File.Exists(build)) answer["data"] = JObject.Parse(File.ReadAllText(build));
                    break;
                case "support.downapp":
                    return File.ReadAllBytes(Path.Combine(dir, (string)call["version"] + ".zip"));
                case "support.feedback":
                    string feedback = Path.Combine(dir, "feedback.json");
                    var all = File.Exists(feedback) ? JArray.Parse(File.ReadAllText(feedback)) : new JArray();
                    all.Add(call);
                    File.WriteAllText(feedback, all.ToString(Formatting.Indented));
                    break;
                case "support.backupservice":
                    string service = Path.Combine(dir, "backupservice", id + ".json");
                    answer["data"] = File.Exists(service) ? JObject.Parse(File.ReadAllText(service)) : new JObject { ["active"] = false, ["auto"] = false };
                    break;
                case "upqueue.insert":
                    string holder = File.Exists(slot) ? File.ReadAllText(slot) : "";
                    answer["granted"] = holder == "" || holder == id;
                    if (holder == "") File.WriteAllText(slot, id);
                    break;
                case "upqueue.complete":
                    if (File.Exists(slot) && File.ReadAllText(slot) == id) File.Delete(slot);
                    break;
                case "upqueue.poke":
                    break;
                default:
                    throw new FileNotFoundException(fun);
            }
            return Encoding.UTF8.GetBytes(answer.ToString());
        }

        public void Dispose() => listener.Close();
    }
}
