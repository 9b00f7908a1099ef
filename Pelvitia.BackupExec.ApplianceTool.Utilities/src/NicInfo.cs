/*
 * Keeps a per-instance list of adapters, each pairing a device ID with a connection name, filled
 * through Add and read back through Item, Count or the list itself. A separate static method,
 * GetNetworkLinkIP, reads the network settings through SettingManager and classifies each adapter
 * against the gateway configured under FBUGatewayIP. It then sorts them and returns the IP address
 * to display, logging start, end and any exception.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Linq;

namespace Pelvitia.BackupExec.ApplianceTool.Utilities
{
    /// <summary>
    /// NIC情報
    /// </summary>
    public class NicInfo
    {
        /// <summary>
        /// アダプター情報
        /// </summary>
        public class Adapter
        {
            private string _deviceID;
            private string _connectionID;
            /// <summary>
            /// コンストラクタ（パラメータ）
            /// </summary>
            public Adapter(string device, string connection)
            {
                _deviceID = device;
                _connectionID = connection;
            }
            /// <summary>
            /// デバイスID取得
            /// </summary>
            public string DeviceID
            {
                get
                {
                    return _deviceID;
                }
            }
            /// <summary>
            /// コネクト名取得
            /// </summary>
            public string NetConnectionID
            {
                get
                {
                    return _connectionID;
                }
            }
        }
        public class NetworkData
        {
            public uint SortKey { get; set; }
            /// <summary>
            /// Category assigned by GetNetworkLinkIP; its enum value drives the sort order.
            /// </summary>
            public NicInfo.ConfigureState State { get; set; }
            public NetworkSetting NetworkSetting { get; set; }

            public NetworkData(uint sortKey, NicInfo.ConfigureState state, NetworkSetting networksetting)
            {
                this.SortKey = sortKey;
                this.State = state;
                this.NetworkSetting = networksetting; 
            }
        }
        
        /// <summary>
        /// Sorting uses the underlying values, so fbu adapters come before configured ones and
        /// unconfigured ones come last.
        /// </summary>
        public enum ConfigureState
        {
            best = 0,
            fbu = 1,
            configured = 2,
            unconfigured = 3
        }

        private enum PositionNo
        {
            /// <summary>
            /// メソッド GetNetworkLinkIP
            /// </summary>
            no1 = 1101,
            /// <summary>
            /// メソッド GetNetworkLinkIP
            /// </summary>
            no2 = 1102,
            /// <summary>
            /// メソッド GetNetworkLinkIP
            /// </summary>
            no3 = 1103,
        }
        private static string _fileName = "SettingManager.cs";

        private ArrayList _adapter;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NicInfo()
        {
            _adapter = new ArrayList();

        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~NicInfo()
        {
            _adapter.Clear();
        }

        /// <summary>
        /// リストアイテム
        /// </summary>
        public int Add(string device, string connect)
        {
            // Returns the index at which the new adapter was appended, as given by ArrayList.Add.
            return _adapter.Add(new NicInfo.Adapter(device, connect));
        }

        /// <summary>
        /// リストアイテム削除
        /// </summary>
        public void Remove(object objectItem)
        {
            // Adapter does not override Equals, so only the same instance is removed; the first
            // match is taken and an absent item is ignored.
            _adapter.Remove(objectItem);
        }

        /// <summary>
        /// リスト取得
        /// </summary>
        public ArrayList Adapterlist()
        {
            // Returns the internal list itself, so changes made by the caller alter this instance.
            return _adapter;
        }

        /// <summary>
        /// 要素取得
        /// </summary>
        public NicInfo.Adapter Item(int index)
        {
            // Throws ArgumentOutOfRangeException for an index outside 0 to Count-1.
            return (Adapter)_adapter[index];
        }

        /// <summary>
        /// 数取得
        /// </summary>
        public uint Count
        {
            get
            {
                return Convert.ToUInt32(_adapter.Count);
            }
        }

        /// <summary>
        /// 表示されているIPアドレスを取得する
        /// </summary>
        /// <returns>IPアドレス</returns>
        public static string GetNetworkLinkIP()
        {
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugStart, _fileName, (int)PositionNo.no1);
            // 戻り値
            string ret = string.Empty;
            try
            {
                // 一覧取得
                System.Collections.Generic.List<NetworkSetting> list = new System.Collections.Generic.List<NetworkSetting>();
                SettingManager.GetNetworkSetting(ref list);

                // gateway取得
                string gateway = ConfigurationManager.AppSettings[Constants.ConfigFBUGatewayIP];

                // ソート
                ArrayList networkDataList = new ArrayList();
                foreach (NetworkSetting n in list)
                {
                    // An adapter counts as fbu when its gateway equals the configured value; if
                    // the setting is missing, gateway is null and only adapters whose gateway is
                    // null match.
                    if (n.GateWay == gateway)
                    {
                        // abestを0番目とし fbuを1番目とする
                        networkDataList.Add(new NetworkData(0, ConfigureState.fbu, n));
                    }
                    else
                    {
                        // Otherwise a non-empty IP marks the adapter as configured and an empty
                        // one as unconfigured.
                        if (n.IP != string.Empty)
                        {
                            // 設定済
                            networkDataList.Add(new NetworkData(0, ConfigureState.configured, n));
                        }
                        else
                        {
                            // 未設定
                            networkDataList.Add(new NetworkData(0, ConfigureState.unconfigured, n));
                        }
                    }
                }
                NetworkData[] sortedNetworkData = (NetworkData[])networkDataList.ToArray(typeof(NetworkData));
                // Orders by category, then by NicID within a category, so the first configured
                // entry is the one with the lowest NicID.
                sortedNetworkData = sortedNetworkData.OrderBy(n => n.State).ThenBy(n => n.NetworkSetting.NicID).ToArray();

                uint i = 0;
                foreach (NetworkData n in sortedNetworkData)
                {
                    n.SortKey = i;
                    ++i;
                }

                // Each fbu entry overwrites ret, then the first configured entry replaces it and
                // ends the loop, but only when more than one adapter exists. Example: fbu on NIC 3
                // with IP A, configured NIC 1 with IP B and unconfigured NIC 2 sort as 3, 1, 2 and
                // return B. With no configured adapter it returns A, and a lone configured adapter
                // or only unconfigured ones give an empty string.
                foreach (NetworkData n in sortedNetworkData)
                {
                    if (n.State == ConfigureState.fbu)
                    {
                        ret = n.NetworkSetting.IP;
                    }
                    else if (n.State != ConfigureState.fbu && n.State != ConfigureState.unconfigured && sortedNetworkData.Length > 1)
                    {
                        ret = n.NetworkSetting.IP;
                        break;
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure, including one from SettingManager, is logged and yields an empty
                // string instead of propagating.
                Logger.Error(Logger.LogMode.Detail, ex, Logger.FormatDebugException, _fileName, (int)PositionNo.no3);
                ret = "";
            }
            finally
            {
                Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no2);
            }

            return ret;
        }
    }
}
