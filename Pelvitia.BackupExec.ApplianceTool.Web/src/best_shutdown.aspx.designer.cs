namespace Pelvitia.BackupExec.ApplianceTool.Web
{
    public partial class FormShutdown
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTextInfo;

        protected global::System.Web.UI.WebControls.Button RebootButton;

        protected global::System.Web.UI.WebControls.Button ShutdownButton;

        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;

        protected global::System.Web.UI.WebControls.Image Image1;

        protected global::System.Web.UI.WebControls.Label Message;
    }
}
