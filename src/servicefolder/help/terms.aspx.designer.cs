namespace EvmeTro.servicefolder.help
{
    public partial class terms
    {
        protected EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected EvmeTro.servicefolder.controlfolder.head head1;
        protected EvmeTro.controlfolder.ct_help_menu ct_help_menu1;
        protected EvmeTro.controlfolder.ct_root ct_root1;
    }
}
