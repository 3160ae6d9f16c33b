namespace EvmeTro.selloffersfolder
{
    public partial class sm_tags_sells
    {
        protected global::EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected global::EvmeTro.controlfolder.ct_head_selloffer ct_head_selloffer1;
        protected global::System.Web.UI.WebControls.Repeater SearchOfferList;
        protected global::EvmeTro.controlfolder.ct_down_search ct_down_search1;
        protected global::System.Web.UI.WebControls.Repeater searchResults;
        protected global::System.Web.UI.WebControls.Panel lblNoSearchResults;
        protected global::System.Web.UI.WebControls.Repeater ComFoundaList;
        protected global::EvmeTro.controlfolder.ct_right ct_right1;
        protected global::EvmeTro.controlfolder.ct_root ct_root1;
    }
}
