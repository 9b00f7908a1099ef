namespace Pelvitia.BackupExec.ApplianceTool.Web
{
    public partial class ManageMaster
    {
        /// <summary>
        /// NestMenu コントロール
        /// </summary>
        protected global::System.Web.UI.WebControls.Menu NestMenu;

        /// <summary>
        /// Nest2Content コントロール
        /// </summary>
        protected global::System.Web.UI.WebControls.ContentPlaceHolder Nest2Content;
    }
}
