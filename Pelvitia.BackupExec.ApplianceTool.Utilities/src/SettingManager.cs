/*
 * Reads the machine's current network, DNS and WINS, host and domain, and NTP and time zone
 * settings for the screens. Each public method logs a Start line before its try block, an End line
 * in its finally block, and, on failure, an Exception line with the exception before rethrowing it
 * unchanged. The three lines use numbers from PositionNo. Nothing here is cached: each call
 * queries the system again. GetNetworkSetting and GetDNSSetting each call Adapters for their own
 * snapshot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Microsoft.Win32;

namespace Pelvitia.BackupExec.ApplianceTool.Utilities
{
    /// <summary>
    /// 現在の設定取得
    /// </summary>
    public static class SettingManager
    {
        #region ログファイル用定数
        /// <summary>
        /// Each method owns three numbers: start, end, exception, in that order. For example,
        /// GetNetworkSetting logs "[SettingManager.cs:1001] Start", then 1002 at the end, or 1003
        /// plus the exception on failure.
        /// </summary>
        private enum PositionNo
        {
            /// <summary>
            /// メソッド GetNetworkSetting
            /// </summary>
            no1 = 1001,
            no2 = 1002,
            no3 = 1003,
            /// <summary>
            /// メソッド GetDNSSetting
            /// </summary>
            no4 = 1004,
            no5 = 1005,
            no6 = 1006,
            /// <summary>
            /// メソッド GetDomainSetting
            /// </summary>
            no7 = 1007,
            no8 = 1008,
            no9 = 1009,
            /// <summary>
            /// メソッド GetDateTimeSetting
            /// </summary>
            no10 = 1010,
            no11 = 1011,
            no12 = 1012,
        }

        /// <summary>
        /// Passed as the {0} argument of every debug format string so that log lines name this
        /// file.
        /// </summary>
        private static string _fileName = "SettingManager.cs";
        #endregion

        #region W32Time
        // Windowsタイムサービスのパラメータ
        private const string W32TimeParameters = @"SYSTEM\CurrentControlSet\Services\W32Time\Parameters";
        /// <summary>
        /// Registry value names under W32TimeParameters, read by GetDateTimeSetting.
        /// </summary>
        private const string W32TimeNtpServer = "NtpServer";
        private const string W32TimeType = "Type";
        /// <summary>
        /// Compared with the Type value by ordinal, case-sensitive string equality, so only the
        /// exact text "NTP" sets useNtp.
        /// </summary>
        private const string W32TimeTypeNtp = "NTP";
        #endregion

        /// <summary>
        /// ネットワーク設定一覧取得（ループバックを除く全アダプター）
        /// </summary>
        /// <param name="list">ネットワーク設定一覧</param>
        public static void GetNetworkSetting(ref List<NetworkSetting> list)
        {
            // Detail is an alias of LogMode.File, so these lines go to the detail log file only,
            // never the console. They are dropped below the configured level or before Logger is
            // initialized.
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugStart, _fileName, (int)PositionNo.no1);
            try
            {
                // Entries are appended and the list is never cleared, so whatever the caller
                // already put in it stays. With a null list, the first Add throws inside the try,
                // so it is logged and rethrown.
                foreach (NetworkInterface nic in Adapters())
                {
                    IPInterfaceProperties properties = nic.GetIPProperties();
                    // 先頭のIPv4アドレス、ゲートウェイ（無い場合は空文字）
                    UnicastIPAddressInformation address = properties.UnicastAddresses.FirstOrDefault(a => a.Address.AddressFamily == AddressFamily.InterNetwork);
                    GatewayIPAddressInformation gateway = properties.GatewayAddresses.FirstOrDefault(g => g.Address.AddressFamily == AddressFamily.InterNetwork);
                    // Every non-loopback adapter adds exactly one entry. An adapter without IPv4
                    // gets empty address and mask, and one without an IPv4 gateway gets an empty
                    // gateway.
                    list.Add(new NetworkSetting(
                        address == null ? string.Empty : address.Address.ToString(),
                        address == null ? string.Empty : address.IPv4Mask.ToString(),
                        (uint)properties.GetIPv4Properties().Index,
                        nic.Name,
                        gateway == null ? string.Empty : gateway.Address.ToString()));
                }
            }
            catch (Exception ex)
            {
                // Error writes to both the simple and detail logs. The bare throw keeps the
                // original stack trace.
                Logger.Error(Logger.LogMode.Detail, ex, Logger.FormatDebugException, _fileName, (int)PositionNo.no3);
                throw;
            }
            finally
            {
                // Runs on success and failure alike, so a failure is logged as an Exception line
                // followed by an End line.
                Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no2);
            }
        }

        /// <summary>
        /// DNS設定取得
        /// </summary>
        /// <returns>DNS設定</returns>
        public static DNSSetting GetDNSSetting()
        {
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugStart, _fileName, (int)PositionNo.no4);
            try
            {
                NetworkInterface[] adapters = Adapters();
                // The lists are flat across all adapters, so their positions do not map back to
                // adapters.
                ArrayList adapterIp = new ArrayList();
                ArrayList dnsIp = new ArrayList();
                ArrayList dnsSuffix = new ArrayList();
                ArrayList primaryWins = new ArrayList();
                ArrayList secondaryWins = new ArrayList();
                foreach (NetworkInterface nic in adapters)
                {
                    IPInterfaceProperties properties = nic.GetIPProperties();
                    foreach (UnicastIPAddressInformation address in properties.UnicastAddresses)
                    {
                        if (address.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            // Every IPv4 address of every adapter is added, duplicates included.
                            // Two adapters with two and one addresses give three entries while the
                            // adapter count is two.
                            adapterIp.Add(address.Address.ToString());
                        }
                    }
                    // 各アダプター共通の値は1度だけ追加する
                    foreach (System.Net.IPAddress dns in properties.DnsAddresses)
                    {
                        // Compared as strings, so a DNS server configured on several adapters
                        // appears once, in the order it was first seen.
                        if (dns.AddressFamily == AddressFamily.InterNetwork && !dnsIp.Contains(dns.ToString()))
                        {
                            dnsIp.Add(dns.ToString());
                        }
                    }
                    if (!string.IsNullOrEmpty(properties.DnsSuffix) && !dnsSuffix.Contains(properties.DnsSuffix))
                    {
                        dnsSuffix.Add(properties.DnsSuffix);
                    }
                    // WINS（プライマリ、セカンダリの順）
                    if (properties.WinsServersAddresses.Count > 0)
                    {
                        // WINS entries are not deduplicated. An adapter with a single WINS server
                        // adds only to primaryWins, so the two WINS lists can differ in length.
                        primaryWins.Add(properties.WinsServersAddresses[0].ToString());
                    }
                    if (properties.WinsServersAddresses.Count > 1)
                    {
                        secondaryWins.Add(properties.WinsServersAddresses[1].ToString());
                    }
                }
                // The first argument counts adapters, not addresses.
                return new DNSSetting((uint)adapters.Length, adapterIp, dnsIp, dnsSuffix, primaryWins, secondaryWins);
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.LogMode.Detail, ex, Logger.FormatDebugException, _fileName, (int)PositionNo.no6);
                throw;
            }
            finally
            {
                Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no5);
            }
        }

        /// <summary>
        /// ドメイン設定取得
        /// </summary>
        /// <returns>ドメイン設定</returns>
        public static DomainSetting GetDomainSetting()
        {
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugStart, _fileName, (int)PositionNo.no7);
            try
            {
                IPGlobalProperties properties = IPGlobalProperties.GetIPGlobalProperties();
                string domain = properties.DomainName;
                // 空文字、Linuxの"(none)"はドメイン未参加
                bool joinDomain = !string.IsNullOrEmpty(domain) && domain != "(none)";
                return new DomainSetting(properties.HostName, domain, joinDomain);
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.LogMode.Detail, ex, Logger.FormatDebugException, _fileName, (int)PositionNo.no9);
                throw;
            }
            finally
            {
                Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no8);
            }
        }

        /// <summary>
        /// 日付／時刻設定取得
        /// </summary>
        /// <returns>日付／時刻設定</returns>
        public static DateTimeSetting GetDateTimeSetting()
        {
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugStart, _fileName, (int)PositionNo.no10);
            try
            {
                string ntp = string.Empty;
                bool useNtp = false;
                // Opened read-only. A missing key leaves ntp empty and useNtp false rather than
                // failing.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(W32TimeParameters))
                {
                    if (key != null)
                    {
                        ntp = Convert.ToString(key.GetValue(W32TimeNtpServer, string.Empty));
                        useNtp = Convert.ToString(key.GetValue(W32TimeType, string.Empty)) == W32TimeTypeNtp;
                    }
                }
                // Read once, so the date string, the time string and the time zone comparison all
                // use the same instant.
                DateTime now = DateTime.Now;
                // 画面の一覧（GetSystemTimeZones）に無いID（MonoではEtc/UTC等）は、夏冬とも同じオフセットの一覧のIDで返す
                DateTime halfYear = now.AddMonths(6);
                string timeZoneId = TimeZoneInfo.GetSystemTimeZones()
                    .Where(z => z.GetUtcOffset(now) == TimeZoneInfo.Local.GetUtcOffset(now)
                             && z.GetUtcOffset(halfYear) == TimeZoneInfo.Local.GetUtcOffset(halfYear))
                    .Select(z => z.Id)
                    .OrderBy(id => id != TimeZoneInfo.Local.Id)
                    .DefaultIfEmpty(TimeZoneInfo.Local.Id)
                    .First();
                // The invariant culture keeps "/" and ":" literal, so the separators do not follow
                // the current culture.
                return new DateTimeSetting(ntp,
                                           now.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture),
                                           now.ToString("HH:mm:ss", CultureInfo.InvariantCulture),
                                           timeZoneId,
                                           useNtp);
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.LogMode.Detail, ex, Logger.FormatDebugException, _fileName, (int)PositionNo.no12);
                throw;
            }
            finally
            {
                Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no11);
            }
        }

        /// <summary>
        /// ループバックを除くネットワークアダプター
        /// </summary>
        private static NetworkInterface[] Adapters()
        {
            // Only loopback is excluded. Adapters that are down, tunnels and other types are all
            // kept.
            return NetworkInterface.GetAllNetworkInterfaces().Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback).ToArray();
        }
    }
}
