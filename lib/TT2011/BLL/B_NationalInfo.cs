using System.Data;
using TT2011.WebBaseLib;

namespace TT2011.BLL
{
    /// <summary>Country trade guides: one row a country (cReferred = Nationals.cReferred), one text a chapter.</summary>
    public class B_NationalInfo
    {
        /// <summary>The guides that match where, every chapter.</summary>
        public DataSet GetDrList(string where)
        {
            return DbHelperServer.Query("select * from NationalInfo" + Sql.Where(where));
        }

        /// <summary>The overview of the guides that match where: full name, three chapters and the map file, in this order.</summary>
        public DataSet GetDsList1(string where)
        {
            return DbHelperServer.Query("select cFullName,cSummarized,cMarketChain,cEconomic,cMap from NationalInfo" + Sql.Where(where));
        }
    }
}
