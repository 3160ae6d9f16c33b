namespace EvmeTro.buyoffersfolder
{
    public partial class buys_detail
    {
        protected EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected EvmeTro.controlfolder.ct_head_products ct_head_products1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl div_sign;
        protected System.Web.UI.HtmlControls.HtmlGenericControl div_rep;
        protected EvmeTro.controlfolder.ct_right ct_right1;
        protected EvmeTro.controlfolder.ct_root ct_root1;
    }
}
