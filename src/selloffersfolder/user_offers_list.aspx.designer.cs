namespace EvmeTro.selloffersfolder
{
    public partial class user_offers_list
    {
        protected EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected EvmeTro.controlfolder.ct_head_selloffer ct_head_selloffer1;
        protected System.Web.UI.WebControls.Repeater offercategory;
        protected System.Web.UI.WebControls.Repeater OfferList;
        protected System.Web.UI.WebControls.Repeater searchResults;
        protected System.Web.UI.WebControls.Panel lblNoSearchResults;
        protected EvmeTro.controlfolder.ct_down_search ct_down_search1;
        protected EvmeTro.controlfolder.ct_right ct_right1;
        protected EvmeTro.controlfolder.ct_root ct_root1;
    }
}
