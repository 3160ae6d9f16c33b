namespace EvmeTro.indexfolder.products
{
    public partial class word_index
    {
        protected global::EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected global::EvmeTro.controlfolder.ct_head ct_head1;
        protected global::EvmeTro.controlfolder.ct_nav_left ct_nav_left1;
        protected global::System.Web.UI.WebControls.Repeater Word_Index;
        protected global::EvmeTro.controlfolder.ct_root ct_root1;
    }
}
