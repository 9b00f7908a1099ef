namespace Pelvitia.BackupExec.ApplianceTool.Web
{
    public partial class MonitorMaster
    {
        protected global::System.Web.UI.WebControls.Menu NestMenu;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder Nest2Content;
    }
}
