/*
 * Holds DNS, DNS suffix and WINS values as string arrays, along with an adapter count and the
 * adapters' IP addresses. The constructor copies each ArrayList into an array once. After that,
 * the properties hand out those arrays or comma-joined strings, and IsExistFubAdapter searches the
 * adapter IPs.
 */
using System;
using System.Collections;
using System.Linq;

namespace Pelvitia.BackupExec.ApplianceTool.Utilities
{
    /// <summary>
    /// DNS設定
    /// </summary>
    public class DNSSetting
    {
        private uint _adapterCount;
        private string[] _adapterIpList;
        private string[] _dnsIpList;
        private string[] _dnsSuffixList;
        private string[] _primaryWinsList;
        private string[] _secondaryWinsList;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DNSSetting(uint adapterCount, ArrayList adapterIpArray, ArrayList dnsIpArray, ArrayList dnsSuffixArray, ArrayList primaryWinsArray, ArrayList secondaryWinsArray)
        {
            _adapterCount = adapterCount;
            // ToArray(typeof(string)) throws InvalidCastException if any element is not a string,
            // and a null ArrayList argument throws before the object is built.
            _adapterIpList = (string[])adapterIpArray.ToArray(typeof(string));
            _dnsIpList = (string[])dnsIpArray.ToArray(typeof(string));
            _dnsSuffixList = (string[])dnsSuffixArray.ToArray(typeof(string));
            _primaryWinsList = (string[])primaryWinsArray.ToArray(typeof(string));
            _secondaryWinsList = (string[])secondaryWinsArray.ToArray(typeof(string));
        }

        /// <summary>
        /// FBU設定済みアドレスの判定
        /// </summary>
        /// <param name="fbuIpAddress">fbuのIPアドレス</param>
        /// <returns>判定結果</returns>
        public bool IsExistFubAdapter(string fbuIpAddress)
        {
            bool ret = false;

            foreach (string ipaddress in _adapterIpList)
            {
                // The comparison ignores case; an empty adapter list gives false, and a null
                // argument matches only a null entry.
                if (string.Compare(ipaddress, fbuIpAddress, true) == 0)
                {
                    ret = true;
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Returned as passed to the constructor, not derived from the length of the adapter IP
        /// list.
        /// </summary>
        public uint AdapterCount
        {
            get { return _adapterCount; }
        }

        public string[] DnsIPpAddress
        {
            get { return _dnsIpList; }
        }

        public string IPString
        {
            get { return String.Join(",", _dnsIpList); }
        }

        public string[] DnsSuffix
        {
            get { return _dnsSuffixList; }
        }

        public string DnsSuffixString
        {
            get { return String.Join(",", _dnsSuffixList); }
        }

        public string[] PrimaryWINS
        {
            get { return _primaryWinsList; }
        }

        public string[] SecondaryWINS
        {
            get { return _secondaryWinsList; }
        }

        public string WinsString
        {
            get
            {
                ArrayList arrayList = new ArrayList();

                // Only the first entry of each WINS list is used: primary [P1, P2] and secondary
                // [S1] give "P1,S1", and both empty give an empty string.
                if (_primaryWinsList.Length > 0)
                {
                    arrayList.Add(_primaryWinsList[0]);
                }
                if (_secondaryWinsList.Length > 0)
                {
                    arrayList.Add(_secondaryWinsList[0]);
                }

                return String.Join(",", (string[])arrayList.ToArray(typeof(string)));
            }
        }


    }
}
