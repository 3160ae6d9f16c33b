namespace EvmeTro.servicefolder.about
{
    public partial class service
    {
        protected global::EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected global::EvmeTro.servicefolder.controlfolder.head head1;
        protected global::EvmeTro.servicefolder.controlfolder.about_menu about_menu1;
        protected global::EvmeTro.controlfolder.ct_root ct_root1;
    }
}
