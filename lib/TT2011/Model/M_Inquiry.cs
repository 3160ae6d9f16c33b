using System;

namespace TT2011.Model
{
    /// <summary>An inquiry to a company: iPid is the product or sell offer it is about (0 for none).</summary>
    public class M_Inquiry
    {
        public int iUid { get; set; }
        public int iPid { get; set; }
        public string cTopical { get; set; }
        public string cIcontent { get; set; }
        public string cVistcompany { get; set; }
        public string cIcontacts { get; set; }
        public string cIemail { get; set; }
        public string cItel { get; set; }
        public string cIfax { get; set; }
        public string cVisturl { get; set; }
        public string cVistcountry { get; set; }
        public DateTime dSendtime { get; set; }
        public int iIfrom { get; set; }
        public int iIestate { get; set; }
    }
}
