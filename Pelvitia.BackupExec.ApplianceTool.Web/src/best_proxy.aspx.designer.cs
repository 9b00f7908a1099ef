namespace Pelvitia.BackupExec.ApplianceTool.Web
{
    public partial class FormProxy
    {
        protected global::System.Web.UI.WebControls.Label ProxyServerLabel;

        protected global::System.Web.UI.WebControls.TextBox ProxyServerTextBox;

        protected global::System.Web.UI.WebControls.LinkButton HelpLinkButton;

        protected global::System.Web.UI.WebControls.Image HelpImage;

        protected global::System.Web.UI.WebControls.Label ProxyPortLabel;

        protected global::System.Web.UI.WebControls.TextBox ProxyPortTextBox;

        protected global::System.Web.UI.WebControls.Label EnableProxyLabel;

        protected global::System.Web.UI.WebControls.CheckBox EnableProxyCheckBox;

        protected global::System.Web.UI.WebControls.Button ProxySaveButton;

        protected global::System.Web.UI.WebControls.Button ProxyResetButton;

        protected global::System.Web.UI.WebControls.Label Message;
    }
}
