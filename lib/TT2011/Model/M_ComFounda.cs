/*
 * Holds a company's base profile. It has several forms of the name, address and contact text, the
 * business model, the main buy and sell lines, a description and a logo URL. It also has int
 * fields for city, country, province, staff count, user type and iLocked.
 */
namespace TT2011.Model
{
    public class M_ComFounda
    {
        public int iUid { get; set; }
        public string cName { get; set; }
        public string cFullName { get; set; }
        public string cAbbreviations { get; set; }
        public string cAddress { get; set; }
        public string cBusinessModel { get; set; }
        public string cCity { get; set; }
        public string cDesc { get; set; }
        public string cEmail { get; set; }
        public string cFax { get; set; }
        public string cLinkMan { get; set; }
        public string cLogoUrl { get; set; }
        public string cMainBuy { get; set; }
        public string cMainSell { get; set; }
        public string cMobile { get; set; }
        public string cPost { get; set; }
        public string cProvince { get; set; }
        public string cTel { get; set; }
        public string cVocational { get; set; }
        public string cWebSite { get; set; }
        /// <summary>
        /// City and province appear both as text (cCity, cProvince) and as ids (iCityId,
        /// iProvince); nothing here keeps the two in step.
        /// </summary>
        public int iCityId { get; set; }
        public int iCountryId { get; set; }
        public int iLocked { get; set; }
        public int iProvince { get; set; }
        public int iStaffCount { get; set; }
        public int iUserType { get; set; }
    }
}
