namespace EvmeTro.commfolder
{
    public partial class sendinquiry
    {
        protected global::EvmeTro.controlfolder.ct_top_line ct_top_line1;

        protected global::EvmeTro.controlfolder.ct_head ct_head1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_title1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_pro;

        protected global::System.Web.UI.WebControls.Repeater re_pro;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_title2;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_sell;

        protected global::System.Web.UI.WebControls.Repeater re_sell;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_title3;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_com;

        protected global::EvmeTro.controlfolder.ct_root ct_root1;
    }
}
