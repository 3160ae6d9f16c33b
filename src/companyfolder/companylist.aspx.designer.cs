namespace EvmeTro.companyfolder
{
    public partial class companylist
    {
        protected global::EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected global::EvmeTro.controlfolder.ct_head_companies ct_head_companies2;
        protected global::System.Web.UI.WebControls.Repeater CompanyList;
        protected global::EvmeTro.controlfolder.ct_down_search ct_down_search1;
        protected global::EvmeTro.controlfolder.ct_down_action ct_down_action1;
        protected global::EvmeTro.controlfolder.ct_right ct_right1;
        protected global::EvmeTro.controlfolder.ct_root ct_root1;
    }
}
