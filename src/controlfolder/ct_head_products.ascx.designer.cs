namespace EvmeTro.controlfolder
{
    public partial class ct_head_products
    {
        protected global::EvmeTro.controlfolder.ct_top_search ct_top_search1;
    }
}
