/*
 * B_view_userdetails fills this from view_userdetails through ModelRow.Fill, which matches
 * properties to columns by name. Text properties whose column is null or absent become "". Int and
 * DateTime ones then keep 0 and DateTime.MinValue. Fill uses Convert.ChangeType, so a column whose
 * value cannot convert to the property's type throws.
 */
using System;

namespace TT2011.Model
{
    /// <summary>A member with its company, factory and exhibition membership (view_userdetails).</summary>
    public class M_view_userdetails
    {
        public string cUsername { get; set; }
        public int iState { get; set; }
        public int iCfid { get; set; }
        public string cName { get; set; }
        public string cFullName { get; set; }
        public string cAbbreviations { get; set; }
        public string cAddress { get; set; }
        public string cBusinessModel { get; set; }
        public string cCity { get; set; }
        public string cDesc { get; set; }
        public string cFax { get; set; }
        public string cLinkMan { get; set; }
        public string cLogoUrl { get; set; }
        public string cMainSell { get; set; }
        public string cMobile { get; set; }
        public string cPost { get; set; }
        public string cProvince { get; set; }
        public string cTel { get; set; }
        public string cWebSite { get; set; }
        public int iStaffCount { get; set; }
        /// <summary>
        /// iMainMarket is a string despite its i prefix, so Fill converts whatever the column holds
        /// to text.
        /// </summary>
        public string iMainMarket { get; set; }
        public string cFactories_Address { get; set; }
        public int cFactories_Area { get; set; }
        public string cFactories_Certification { get; set; }
        public string cFactories_OEM { get; set; }
        public int cFactories_production { get; set; }
        public int cFactories_QA_QC { get; set; }
        public int cFactories_Quality { get; set; }
        public int cFactories_RD { get; set; }
        public int iElevel { get; set; }
        /// <summary>
        /// When the view gives null for dEmbegin or iElevel, the property stays DateTime.MinValue
        /// or 0.
        /// </summary>
        public DateTime dEmbegin { get; set; }
    }
}
