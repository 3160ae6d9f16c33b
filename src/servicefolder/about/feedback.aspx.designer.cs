namespace EvmeTro.servicefolder.about
{
    public partial class feedback
    {
        protected global::EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected global::EvmeTro.servicefolder.controlfolder.head head1;
        protected global::EvmeTro.servicefolder.controlfolder.about_menu about_menu1;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtName;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtMemberID;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtCompanyName;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtEmail;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtSubject;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea txtContent;
        protected global::EvmeTro.controlfolder.ct_root ct_root1;
    }
}
