namespace EvmeTro.controlfolder
{
    public partial class ct_head_companies
    {
        protected global::EvmeTro.controlfolder.ct_top_search ct_top_search1;
        protected global::System.Web.UI.WebControls.Repeater re_cata;
    }
}
