// Stand-in for Mono.Nat and NATUPNPLib (port mapping on the router by UPnP, not served by any registry here): a
// plain device stand-in. The router is the file upnp-router.txt in the working folder; while it is absent no
// router answers. Its first line is the router's external IP address; each further line is one port mapping,
// Protocol|PublicPort|PrivatePort|Client|Description. Both libraries read and change the same file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace Mono.Nat
{
    public enum Protocol { Tcp, Udp }

    public class Mapping
    {
        public Mapping(Protocol protocol, int privatePort, int publicPort)
        {
            Protocol = protocol;
            PrivatePort = privatePort;
            PublicPort = publicPort;
        }

        public Protocol Protocol { get; }

        public int PrivatePort { get; }

        public int PublicPort { get; }
    }

    public interface INatDevice
    {
        IPAddress GetExternalIP();

        /// <summary>The mapping of that public port; PublicPort is -1 when there is none.</summary>
        Mapping GetSpecificMapping(Protocol protocol, int publicPort);

        void CreatePortMap(Mapping mapping);

        void DeletePortMap(Mapping mapping);
    }

    public class DeviceEventArgs : EventArgs
    {
        public DeviceEventArgs(INatDevice device) { Device = device; }

        public INatDevice Device { get; }
    }

    public static class NatUtility
    {
        public static event EventHandler<DeviceEventArgs> DeviceFound;

        /// <summary>Never raised: the router file is only looked for by StartDiscovery.</summary>
        public static event EventHandler<DeviceEventArgs> DeviceLost;

        /// <summary>Raises DeviceFound at once, from the router as sender, when the router file exists.</summary>
        public static void StartDiscovery()
        {
            if (!File.Exists(Router.File)) return;
            var router = new Router();
            DeviceFound?.Invoke(router, new DeviceEventArgs(router));
        }

        public static void StopDiscovery() { }
    }

    internal class Router : INatDevice
    {
        internal const string File = "upnp-router.txt";

        internal static List<string[]> Mappings() => System.IO.File.ReadAllLines(File).Skip(1).Where(l => l.Trim() != "").Select(l => l.Split('|')).ToList();

        internal static void Save(IEnumerable<string[]> mappings) =>
            System.IO.File.WriteAllLines(File, new[] { System.IO.File.ReadLines(File).First() }.Concat(mappings.Select(m => string.Join("|", m))));

        internal static void Remove(string protocol, int publicPort) =>
            Save(Mappings().Where(m => !(m[0].Equals(protocol, StringComparison.OrdinalIgnoreCase) && m[1] == publicPort.ToString())));

        internal static void Add(string protocol, int publicPort, int privatePort, string client, string description) =>
            Save(Mappings().Concat(new[] { new[] { protocol.ToUpperInvariant(), publicPort.ToString(), privatePort.ToString(), client, description } }));

        public IPAddress GetExternalIP() => IPAddress.Parse(System.IO.File.ReadLines(File).First().Trim());

        public Mapping GetSpecificMapping(Protocol protocol, int publicPort)
        {
            var m = Mappings().FirstOrDefault(x => x[0].Equals(protocol.ToString(), StringComparison.OrdinalIgnoreCase) && x[1] == publicPort.ToString());
            return m == null ? new Mapping(protocol, -1, -1) : new Mapping(protocol, int.Parse(m[2]), int.Parse(m[1]));
        }

        public void CreatePortMap(Mapping mapping) =>
            Add(mapping.Protocol.ToString(), mapping.PublicPort, mapping.PrivatePort, Dns.GetHostName(), "Mono.Nat");

        public void DeletePortMap(Mapping mapping) => Remove(mapping.Protocol.ToString(), mapping.PublicPort);
    }
}

namespace NATUPNPLib
{
    using Mono.Nat;

    public interface IStaticPortMappingCollection
    {
        void Remove(int lExternalPort, string bstrProtocol);

        void Add(int lExternalPort, string bstrProtocol, int lInternalPort, string bstrInternalClient, bool bEnabled, string bstrDescription);
    }

    public class UPnPNATClass
    {
        /// <summary>Null when no router answers.</summary>
        public IStaticPortMappingCollection StaticPortMappingCollection => File.Exists(Router.File) ? new Mappings() : null;

        private class Mappings : IStaticPortMappingCollection
        {
            public void Remove(int lExternalPort, string bstrProtocol) => Router.Remove(bstrProtocol, lExternalPort);

            public void Add(int lExternalPort, string bstrProtocol, int lInternalPort, string bstrInternalClient, bool bEnabled, string bstrDescription) =>
                Router.Add(bstrProtocol, lExternalPort, lInternalPort, bstrInternalClient, bstrDescription);
        }
    }
}
