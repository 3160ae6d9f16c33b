namespace EvmeTro.companyfolder
{
    public partial class search
    {
        protected EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected EvmeTro.controlfolder.ct_head_companies ct_head_companies1;
        protected System.Web.UI.WebControls.Repeater CompanyList;
        protected EvmeTro.controlfolder.ct_down_search ct_down_search1;
        protected EvmeTro.controlfolder.ct_right ct_right1;
        protected EvmeTro.controlfolder.ct_root ct_root1;
    }
}
