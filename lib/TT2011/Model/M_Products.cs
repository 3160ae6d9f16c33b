/*
 * Holds one product: its id, its group iCID, its industry, its name, pattern, keywords, details
 * and photo URLs. It also has trade terms such as price, minimum order, payment, harbor, send
 * time, packing and supply, and a creation time.
 */
using System;

namespace TT2011.Model
{
    public class M_Products
    {
        public int iPid { get; set; }
        public int iCID { get; set; }
        public int iIndustry { get; set; }
        public string cProductName { get; set; }
        public string cProductPattern { get; set; }
        public string cKeywords { get; set; }
        public string cDetails { get; set; }
        public string cPhotoUrls { get; set; }
        /// <summary>
        /// Price and minimum order are text, so no numeric rule is kept on them here.
        /// </summary>
        public string cPrice { get; set; }
        public string cMinOrder { get; set; }
        public string cPayType { get; set; }
        public string cHarbor { get; set; }
        public string cLimittedSendTime { get; set; }
        public string cCommonPackInstruction { get; set; }
        public string cSupplierAbility { get; set; }
        public string cProAttribute { get; set; }
        public DateTime dCreateTime { get; set; }
    }
}
