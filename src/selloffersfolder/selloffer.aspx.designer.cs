namespace EvmeTro.selloffersfolder
{
    public partial class selloffer
    {
        protected global::EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected global::EvmeTro.controlfolder.ct_head_selloffer ct_head_selloffer1;
        protected global::System.Web.UI.WebControls.Repeater newoffer;
        protected global::EvmeTro.controlfolder.ct_right ct_right1;
        protected global::EvmeTro.controlfolder.ct_root ct_root1;
    }
}
