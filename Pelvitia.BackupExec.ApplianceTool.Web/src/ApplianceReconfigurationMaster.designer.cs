namespace Pelvitia.BackupExec.ApplianceTool.Web
{
    public partial class ApplianceReconfigurationMaster
    {
        protected global::System.Web.UI.WebControls.Menu NestMenu;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder Nest3Content;
    }
}
