namespace EvmeTro.indexfolder.products
{
    public partial class index
    {
        protected EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected EvmeTro.controlfolder.ct_head ct_head1;
        protected EvmeTro.controlfolder.ct_nav_left ct_nav_left1;
        protected System.Web.UI.WebControls.Repeater Category;
        protected EvmeTro.controlfolder.ct_root ct_root1;
    }
}
