/*
 * Static state shared by the row controls: a cache of item types keyed by type name, and the
 * callback that each row calls when its total changes.
 */
using SelveLor.Classes;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;

namespace SelveLor.OrdersNew.OrderClass
{
    public class Global
    {
        public static Dictionary<string, ItemsTypes> MyItemTypes = new Dictionary<string, ItemsTypes>();
        public static EventHandler OnChildEventOccurs = null;
    }
}
