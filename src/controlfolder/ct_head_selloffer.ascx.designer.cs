namespace EvmeTro.controlfolder
{
    public partial class ct_head_selloffer
    {
        protected ct_top_search ct_top_search1;
    }
}
