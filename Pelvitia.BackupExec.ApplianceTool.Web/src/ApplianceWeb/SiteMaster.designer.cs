namespace ApplianceWeb
{
    public partial class SiteMaster
    {
        protected global::System.Web.UI.WebControls.Literal headlink;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder HeadContent;

        protected global::System.Web.UI.WebControls.Label UserLabel;

        protected global::System.Web.UI.WebControls.LinkButton logoutButton;

        protected global::System.Web.UI.WebControls.Menu NavigationMenu;

        protected global::System.Web.UI.WebControls.LinkButton manualButton;

        protected global::System.Web.UI.WebControls.LinkButton aboutButton;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder Nest1Content;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl fbuCaption;
    }
}
