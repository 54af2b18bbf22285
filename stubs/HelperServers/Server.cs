// Stand-in for the web servers that the helper programs talk to and that can't be had here (012's sync
// endpoint, ...): one small HTTP server on 127.0.0.1 that does their work on files in its folder. The programs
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
                string reply;
                try
                {
                    string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    var form = Fields(context.Request.Url.Query.TrimStart('?'));
                    foreach (var field in Fields(body)) form[field.Key] = field.Value;
                    reply = Answer(context.Request.Url.AbsolutePath, form);
                }
                catch (Exception ex)
                {
                    context.Response.StatusCode = 500;
                    reply = ex.Message;
                }
                byte[] bytes = Encoding.UTF8.GetBytes(reply);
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

        public void Dispose() => listener.Close();
    }
}
