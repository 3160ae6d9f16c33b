namespace EvmeTro.companyfolder
{
    public partial class manufactruerslist
    {
        protected global::EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected global::EvmeTro.controlfolder.ct_head_products ct_head_products1;
        protected global::System.Web.UI.WebControls.Repeater Manufactruerslist;
        protected global::System.Web.UI.WebControls.Repeater searchResults;
        protected global::System.Web.UI.WebControls.Panel lblNoSearchResults;
        protected global::EvmeTro.controlfolder.ct_down_search ct_down_search1;
        protected global::EvmeTro.controlfolder.ct_down_action ct_down_action1;
        protected global::EvmeTro.controlfolder.ct_right ct_right1;
        protected global::EvmeTro.controlfolder.ct_root ct_root1;
    }
}
