namespace EvmeTro.tradeshowfolder
{
    public partial class category
    {
        protected global::EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected global::EvmeTro.controlfolder.ct_head ct_head1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_trade;
        protected global::System.Web.UI.WebControls.Repeater re_trade;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_other;
        protected global::System.Web.UI.WebControls.Repeater re_tradeot;
        protected global::EvmeTro.tradeshowfolder.controlfolder.show_right show_right1;
        protected global::EvmeTro.controlfolder.ct_root ct_root1;
    }
}
