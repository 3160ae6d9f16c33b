namespace EvmeTro.controlfolder.selloffers
{
    public partial class list
    {
        protected global::System.Web.UI.WebControls.Repeater SubCategoryList;
        protected global::System.Web.UI.WebControls.Repeater SearchOfferList;
        protected global::EvmeTro.controlfolder.ct_down_search ct_down_search1;
        protected global::EvmeTro.controlfolder.ct_down_action ct_down_action1;
    }
}
