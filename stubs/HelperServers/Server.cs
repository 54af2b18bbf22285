// Stand-in for the web servers that the helper programs talk to and that can't be had here (012's sync
// endpoint, 010's order service, 005's image server, 009's support server): one small HTTP server on 127.0.0.1 that does their work on files in its folder. The programs
// reach it through the settings they already read.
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
                    // 005_QRCodeGeneratorProject: the profile pictures are the files in Profil/.
                    bytes = path.StartsWith("/Profil/") ? File.ReadAllBytes(Path.Combine(Folder, "Profil", Path.GetFileName(path)))
                        : path.EndsWith("/fun.php") ? Support(JObject.Parse(form["data"]))
                        : Encoding.UTF8.GetBytes(Answer(path, form));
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

        private string Answer(string path, Dictionary<string, string> form)
        {
            if (path.EndsWith("/websync/entries.php"))
                return WebSyncEntries(form["data"]);
            if (path.StartsWith("/orders/"))
                return Orders(form);
            throw new FileNotFoundException(path);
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
