namespace Pelvitia.BackupExec.ApplianceTool.Web
{
    public partial class FormLog
    {
        protected global::System.Web.UI.WebControls.DropDownList logType;
        protected global::System.Web.UI.WebControls.Button displayButton;
        protected global::System.Web.UI.WebControls.LinkButton linkButton;
        protected global::System.Web.UI.WebControls.Image imageManual;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTextLog;
    }
}
