/*
 * Holds a host name, a domain name and whether the machine joins the domain, all fixed at
 * construction.
 */
namespace Pelvitia.BackupExec.ApplianceTool.Utilities
{
    /// <summary>
    /// ドメイン設定情報
    /// </summary>
    public class DomainSetting
    {
        private string _hostName;
        private string _domain;
        private bool _joinDomain;

        /// <summary>
        /// コンストラクタ（パラメータ）
        /// </summary>
        /// <param name="hostName">ホスト名</param>
        /// <param name="domain">ドメイン</param>
        /// <param name="joinDomain">ドメイン参加状況</param>
        public DomainSetting(string hostName, string domain, bool? joinDomain)
        {
            _hostName = hostName;
            _domain = domain;
            // A null joinDomain is treated as not joining, so JoinDomain is false unless true was
            // passed.
            _joinDomain = joinDomain.HasValue ? joinDomain.Value : false;
        }


        /// <summary>
        /// ホスト名
        /// </summary>
        public string HostName
        {
            get { return _hostName; }
        }

        /// <summary>
        /// ドメイン名
        /// </summary>
        public string Domain
        {
            // Returned as given, so it may be null or empty; the constructor does no validation.
            get { return _domain; }
        }

        /// <summary>
        /// ドメイン参加状況
        /// </summary>
        public bool JoinDomain
        {
            get { return _joinDomain; }
        }


    }
}
