namespace EvmeTro.companyfolder
{
    public partial class companies
    {
        protected global::EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected global::EvmeTro.controlfolder.ct_head_companies ct_head_companies1;
        protected global::System.Web.UI.WebControls.Repeater SystemNewsList;
        protected global::System.Web.UI.WebControls.Repeater rp_Dir;
        protected global::EvmeTro.controlfolder.ct_right ct_right1;
        protected global::EvmeTro.controlfolder.ct_root ct_root1;
    }
}
