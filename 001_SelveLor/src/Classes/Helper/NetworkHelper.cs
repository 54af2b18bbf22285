/*
 * Switches the first IP-enabled network adapter between a static address and DHCP through the WMI
 * Win32_NetworkAdapterConfiguration class, and reports the outcome in a dialog. For a static setup
 * it takes the adapter's first default gateway and searches the gateway's last-octet range for an
 * address that does not answer ping. It then applies the address, the gateway and any DNS servers
 * in that order, stopping at the first call that WmiSucceeded rejects.
 */
using SelveLor.Classes.Database;
using SelveLor.Style;
using SelveLor.Global;
using SelveLor.Welcome;
using System;
using System.Windows.Forms;

namespace SelveLor.Classes.Helper
{
    internal class NetworkHelper
    {
        /// <summary>
        /// Returns the first configuration WMI enumerates with IPEnabled true, or null if there is
        /// none. When several adapters are active, that is whichever comes first in the
        /// enumeration.
        /// </summary>
        private static System.Management.ManagementObject GetActiveAdapter()
        {
            System.Management.ManagementClass mc = new System.Management.ManagementClass("Win32_NetworkAdapterConfiguration");
            var instances = mc.GetInstances();
            foreach (System.Management.ManagementObject instance in instances)
            {
                if ((bool)instance["IPEnabled"])
                {
                    return instance;
                }
            }
            return null;
        }

        /// <summary>
        /// A host counts as in use only if it answers within 500 ms. A timeout, an unreachable
        /// reply or an exception counts as free, so a device that ignores ping can be picked.
        /// </summary>
        private static bool IsIpInUse(string ipAddress)
        {
            try
            {
                using (var ping = new System.Net.NetworkInformation.Ping())
                {
                    var reply = ping.Send(ipAddress, 500);
                    return reply.Status == System.Net.NetworkInformation.IPStatus.Success;
                }
            }
            catch { return false; }
        }

        /// <summary>
        /// Keeps the gateway up to and including its last dot and tries last octets 2 through 254
        /// in order, skipping the gateway itself; a gateway ending in .5 is skipped when i is 5.
        /// Returns null when every candidate answers.
        /// </summary>
        public static string FindFreeIp(string gateway, string subnetMask)
        {
            string baseIp = gateway.Substring(0, gateway.LastIndexOf('.') + 1);
            for (int i = 2; i < 255; i++)
            {
                string candidate = baseIp + i.ToString();
                if (candidate == gateway) continue;
                if (!IsIpInUse(candidate))
                    return candidate;
            }
            return null;
        }

        /// <summary>
        /// WMI return code 0 means success and 1 means success with a reboot required.
        /// </summary>
        private static bool WmiSucceeded(System.Management.ManagementBaseObject outParams)
        {
            uint code = Convert.ToUInt32(outParams["ReturnValue"]);
            return code == 0 || code == 1;
        }

        public static void SetAutoStaticIP(string subnetMask = "255.255.255.0", string[] dnsServers = null)
        {
            var mo = GetActiveAdapter();
            if (mo == null)
            {
                BeautifulDialog.Show("Warning", "No active network adapter found", DialogType.Warning, true, RightToLeft.Yes);
                return;
            }

            // If the adapter reports no gateway array, a fixed fallback gateway is used, and its
            // prefix drives the free-address search.
            string gateway = ((string[])mo["DefaultIPGateway"])?[0] ?? "192.168.1.1";
            string ip = FindFreeIp(gateway, subnetMask);

            if (ip == null)
            {
                BeautifulDialog.Show("Warning", "No free IP found in subnet", DialogType.Warning, true, RightToLeft.Yes);
                return;
            }

            // Set static IP
            var ipResult = mo.GetMethodParameters("EnableStatic");
            // WMI takes these parameters as arrays, even for a single address.
            ipResult["IPAddress"] = new[] { ip };
            ipResult["SubnetMask"] = new[] { subnetMask };
            // The WMI return codes are checked, so the success message shows only if the
            // change was accepted.
            if (!WmiSucceeded(mo.InvokeMethod("EnableStatic", ipResult, null)))
            {
                BeautifulDialog.Show("Warning", "Failed to set static IP " + ip + ".", DialogType.Warning, true, RightToLeft.Yes);
                return;
            }

            // Set gateway
            var gwResult = mo.GetMethodParameters("SetGateways");
            gwResult["DefaultIPGateway"] = new[] { gateway };
            gwResult["GatewayCostMetric"] = new[] { 1 };
            if (!WmiSucceeded(mo.InvokeMethod("SetGateways", gwResult, null)))
            {
                BeautifulDialog.Show("Warning", "Failed to set gateway " + gateway + ".", DialogType.Warning, true, RightToLeft.Yes);
                return;
            }

            // Optional: set DNS
            if (dnsServers != null && dnsServers.Length > 0)
            {
                var dnsResult = mo.GetMethodParameters("SetDNSServerSearchOrder");
                dnsResult["DNSServerSearchOrder"] = dnsServers;
                if (!WmiSucceeded(mo.InvokeMethod("SetDNSServerSearchOrder", dnsResult, null)))
                {
                    BeautifulDialog.Show("Warning", "Failed to set DNS servers.", DialogType.Warning, true, RightToLeft.Yes);
                    return;
                }
            }

            BeautifulDialog.Show("Success", "Static IP " + ip + " Configured Successfully.", DialogType.Success, true, RightToLeft.Yes);
        }

        /// <summary>
        /// Returns the adapter to DHCP, then calls SetDNSServerSearchOrder with no parameters. The
        /// success message follows both calls.
        /// </summary>
        public static void EnableDHCP()
        {
            var mo = GetActiveAdapter();
            if (mo == null)
            {
                BeautifulDialog.Show("Warning", "No active network adapter found.", DialogType.Warning, true, RightToLeft.Yes);
                return;
            }

            // Call EnableDHCP method on Win32_NetworkAdapterConfiguration WMI class.
            // No parameters are required for this method.
            mo.InvokeMethod("EnableDHCP", null);

            // Clear static DNS settings
            mo.InvokeMethod("SetDNSServerSearchOrder", null);

            BeautifulDialog.Show("Success", "DHCP Enabled Successfully.", DialogType.Success, true, RightToLeft.Yes);
        }
    }
}
