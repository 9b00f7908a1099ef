namespace Pelvitia.BackupExec.ApplianceTool.Web
{
    public partial class FormDomain
    {
        protected global::System.Web.UI.WebControls.Label HostNameLabel;
        protected global::System.Web.UI.WebControls.TextBox txtHostName;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
        protected global::System.Web.UI.WebControls.Image Image1;
        protected global::System.Web.UI.WebControls.RadioButtonList DomainRadioButton;
        protected global::System.Web.UI.WebControls.Label DomainNameLabel;
        protected global::System.Web.UI.WebControls.TextBox txtDomainName;
        protected global::System.Web.UI.WebControls.Label DomainUserNameLabel;
        protected global::System.Web.UI.WebControls.TextBox txtDomainUserName;
        protected global::System.Web.UI.WebControls.Label PasswordLabel;
        protected global::System.Web.UI.WebControls.TextBox txtPassword;
        protected global::System.Web.UI.WebControls.Button SaveDomainButton;
        protected global::System.Web.UI.WebControls.Button ResetButton;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DomainCaption;
        protected global::System.Web.UI.WebControls.Label Message;
        protected global::System.Web.UI.WebControls.HiddenField OldHostName;
    }
}
