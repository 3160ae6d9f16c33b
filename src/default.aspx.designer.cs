namespace EvmeTro
{
    public partial class _default
    {
        protected global::EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected global::EvmeTro.controlfolder.ct_head ct_head1;
        protected global::System.Web.UI.WebControls.Repeater re_news;
        protected global::EvmeTro.controlfolder.hm_left hm_left1;
        protected global::EvmeTro.controlfolder.files.ads.home_main_ad home_main_ad1;
        protected global::System.Web.UI.WebControls.Repeater re_pro;
        protected global::System.Web.UI.WebControls.Repeater re_buy;
        protected global::EvmeTro.controlfolder.files.ads.featpro featpro1;
        protected global::EvmeTro.controlfolder.files.ads.presupply_ad presupply_ad1;
        protected global::System.Web.UI.WebControls.Repeater re_trade;
        protected global::EvmeTro.controlfolder.files.ads.home_com_ad home_com_ad1;
        protected global::EvmeTro.controlfolder.ct_root ct_root1;
    }
}
