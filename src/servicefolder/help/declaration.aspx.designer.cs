namespace EvmeTro.servicefolder.help
{
    public partial class declaration
    {
        protected global::EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected global::EvmeTro.servicefolder.controlfolder.head head1;
        protected global::EvmeTro.controlfolder.ct_help_menu ct_help_menu1;
        protected global::EvmeTro.controlfolder.ct_root ct_root1;
    }
}
