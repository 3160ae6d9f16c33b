namespace EvmeTro.companyfolder
{
    public partial class manufacturers
    {
        protected EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected EvmeTro.controlfolder.ct_head ct_head1;
        protected System.Web.UI.WebControls.Repeater Manufacturers;
        protected EvmeTro.controlfolder.ct_right ct_right1;
        protected EvmeTro.controlfolder.ct_root ct_root1;
    }
}
