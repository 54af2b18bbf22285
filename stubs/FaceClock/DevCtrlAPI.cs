// Stand-in for DevCtrlAPI, the face attendance clock's driver (not served by any registry here): a plain device
// stand-in. The clock at an address is the file faceclock/<ip>.json under the working folder; while it is absent
// the clock does not answer. The file is the clock's log: a JSON array of punches, each with "EmpId" and
// "TransDate" ("yyyy-MM-dd HH:mm:ss"). D_GetLog gives the punches between two such times; D_ClearRecords empties it.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;

public static class DevCtrlAPI
{
    private static readonly Dictionary<int, string> clocks = new Dictionary<int, string>();

    /// <summary>A handle above 0 when the clock answers, else 0.</summary>
    public static int D_Connect(string ip, int port, ushort devNo, string comPwd)
    {
        string file = Path.Combine("faceclock", ip + ".json");
        if (!File.Exists(file)) return 0;
        lock (clocks)
        {
            int handle = clocks.Count == 0 ? 1 : clocks.Keys.Max() + 1;
            clocks[handle] = file;
            return handle;
        }
    }

    public static bool D_GetLog(int handle, string from, string to, StringBuilder json)
    {
        if (!clocks.TryGetValue(handle, out string file)) return false;
        var punches = JsonNode.Parse(File.ReadAllText(file)).AsArray()
            .Where(p => string.CompareOrdinal((string)p["TransDate"], from) >= 0 && string.CompareOrdinal((string)p["TransDate"], to) <= 0)
            .Select(p => p.DeepClone());
        json.Append(new JsonArray(punches.ToArray()).ToJsonString());
        return true;
    }

    public static bool D_ClearRecords(int handle)
    {
        if (!clocks.TryGetValue(handle, out string file)) return false;
        File.WriteAllText(file, "[]");
        return true;
    }

    public static void D_Disconnect(int handle)
    {
        lock (clocks) clocks.Remove(handle);
    }
}
