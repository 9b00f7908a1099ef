namespace Pelvitia.BackupExec.ApplianceTool.Web
{
    public partial class FormPass
    {
        protected global::System.Web.UI.WebControls.Label HeadlineUserInput;

        protected global::System.Web.UI.WebControls.Label UserNameLabel;

        protected global::System.Web.UI.WebControls.TextBox UserNameTextbox;

        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;

        protected global::System.Web.UI.WebControls.Image Image1;

        protected global::System.Web.UI.WebControls.Label UserPwLabel;

        protected global::System.Web.UI.WebControls.TextBox UserPwTextbox;

        protected global::System.Web.UI.WebControls.Label ConfirmUserPwLabel;

        protected global::System.Web.UI.WebControls.TextBox ConfirmUserPwTextbox;

        protected global::System.Web.UI.WebControls.Label NoteUserInput;

        protected global::System.Web.UI.WebControls.Button SaveButton;

        protected global::System.Web.UI.WebControls.Button ResetButton;

        protected global::System.Web.UI.WebControls.Label MessageLabel;
    }
}
