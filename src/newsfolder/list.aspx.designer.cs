namespace EvmeTro.newsfolder
{
    public partial class list
    {
        protected global::EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected global::EvmeTro.controlfolder.ct_head ct_head1;
        protected global::System.Web.UI.WebControls.Repeater SystemNewsList;
        protected global::EvmeTro.controlfolder.ct_right ct_right1;
        protected global::EvmeTro.controlfolder.ct_root ct_root1;
    }
}
