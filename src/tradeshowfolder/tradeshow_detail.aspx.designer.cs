namespace EvmeTro.tradeshowfolder
{
    public partial class detail
    {
        protected EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected EvmeTro.controlfolder.ct_head ct_head1;
        protected EvmeTro.tradeshowfolder.controlfolder.show_right show_right1;
        protected EvmeTro.controlfolder.ct_root ct_root1;
    }
}
