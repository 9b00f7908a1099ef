using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Microsoft.Win32;
using Pelvitia.BackupExec.ApplianceTool.Utilities;
using Xunit;

namespace ApplianceTool.Tests
{
    /// <summary>
    /// SettingManager reads this machine (run.sh: eth1 and eth2 with addresses, eth3 without).
    /// </summary>
    public class SettingManagerTests
    {
        [Fact]
        public void GetNetworkLinkIP_PicksLowestNicWithAddressAmongNonLoopbackAdapters()
        {
            var list = new List<NetworkSetting>();
            SettingManager.GetNetworkSetting(ref list);

            // Loopback (index 1) would win the pick; an adapter without an address must be listed
            // with "" (null would count as configured, or as fbu when FBUGatewayIP is unset).
            Assert.DoesNotContain(list, n => n.IP.StartsWith("127."));
            Assert.Contains(list, n => n.IP == "" && n.NetMask == "" && n.GateWay == "");
            // eth1, the lowest adapter with an address (run.sh)
            Assert.Equal("192.0.2.10", NicInfo.GetNetworkLinkIP());
        }

        [Fact]
        public void GetDNSSetting_ListsAdapterAddressesAndEachResolvConfServerOnce()
        {
            var list = new List<NetworkSetting>();
            SettingManager.GetNetworkSetting(ref list);
            DNSSetting dns = SettingManager.GetDNSSetting();

            Assert.Equal((uint)list.Count, dns.AdapterCount);
            Assert.All(list.Where(n => n.IP != ""), n => Assert.True(dns.IsExistFubAdapter(n.IP)));
            IPAddress address;
            var servers = File.ReadAllLines("/etc/resolv.conf")
                .Select(l => l.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
                .Where(w => w.Length > 1 && w[0] == "nameserver" && IPAddress.TryParse(w[1], out address)
                            && address.AddressFamily == AddressFamily.InterNetwork)
                .Select(w => w[1]).Distinct();
            Assert.Equal(servers, dns.DnsIPpAddress);
        }

        [Fact]
        public void GetDomainSetting_NoneDomainIsNotJoined()
        {
            string domain = File.ReadAllText("/proc/sys/kernel/domainname").Trim();
            DomainSetting setting = SettingManager.GetDomainSetting();

            Assert.Equal(File.ReadAllText("/proc/sys/kernel/hostname").Trim(), setting.HostName);
            Assert.Equal(domain != "" && domain != "(none)", setting.JoinDomain);
        }

        [Fact]
        public void GetDateTimeSetting_ReadsW32TimeParameters()
        {
            // Mono keeps its emulated registry where MONO_REGISTRY_PATH says: run.sh sets it to a
            // folder of the run's own.
            const string key = @"SYSTEM\CurrentControlSet\Services\W32Time\Parameters";
            Assert.NotNull(Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH"));
            try
            {
                DateTimeSetting absent = SettingManager.GetDateTimeSetting();
                Assert.Equal("", absent.NTP);
                Assert.False(absent.UseNtp);
                // The date-time page selects this id in its list of GetSystemTimeZones().
                Assert.Contains(TimeZoneInfo.GetSystemTimeZones(), z => z.Id == absent.TimeZone);

                using (RegistryKey parameters = Registry.LocalMachine.CreateSubKey(key))
                {
                    parameters.SetValue("NtpServer", "ntp.example.org,0x9");
                    parameters.SetValue("Type", "NTP");
                }
                DateTimeSetting set = SettingManager.GetDateTimeSetting();
                Assert.Equal("ntp.example.org,0x9", set.NTP);
                Assert.True(set.UseNtp);
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(key, false);
            }
        }
    }
}
