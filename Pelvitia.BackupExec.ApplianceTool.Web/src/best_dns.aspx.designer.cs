namespace Pelvitia.BackupExec.ApplianceTool.Web
{
    public partial class FormDNS
    {
        protected global::System.Web.UI.WebControls.Label DnsIpAddressLabel;
        protected global::System.Web.UI.WebControls.TextBox DnsIP;
        protected global::System.Web.UI.WebControls.Label DnsSuffixLabel;
        protected global::System.Web.UI.WebControls.TextBox DnsSuffix;
        protected global::System.Web.UI.WebControls.Image Image1;
        protected global::System.Web.UI.WebControls.Label WinsIpAddressLabel;
        protected global::System.Web.UI.WebControls.TextBox WinsIP;
        protected global::System.Web.UI.WebControls.Button SaveDNS;
        protected global::System.Web.UI.WebControls.Button ResetDNS;
        protected global::System.Web.UI.WebControls.Label Message;
    }
}
