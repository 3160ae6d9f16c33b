/*
 * Holds one company factory record. iCfid, iMainClass and iLocked are ints. The address,
 * certification and OEM fields are text. The other cFactories_ fields are ints despite their c
 * prefix.
 */
namespace TT2011.Model
{
    public class M_ComFactory
    {
        public int iCfid { get; set; }
        public int iMainClass { get; set; }
        public string cFactories_Address { get; set; }
        public int cFactories_Area { get; set; }
        public string cFactories_Certification { get; set; }
        public string cFactories_OEM { get; set; }
        public int cFactories_OEM_Experience { get; set; }
        public int cFactories_production { get; set; }
        public int cFactories_QA_QC { get; set; }
        public int cFactories_Quality { get; set; }
        public int cFactories_RD { get; set; }
        public int iLocked { get; set; }
    }
}
