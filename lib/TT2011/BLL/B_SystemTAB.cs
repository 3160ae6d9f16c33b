using Npgsql;
using TT2011.WebBaseLib;

namespace TT2011.BLL
{
    public class B_SystemTAB
    {
        /// <summary>The name shown for a keyword (SystemTAB); the keyword itself when none is stored.</summary>
        public string GetTab(string key)
        {
            return (DbHelperServer.Scalar("select cTab from SystemTAB where lower(cKey)=lower(@key)", new NpgsqlParameter("key", key)) as string) ?? key;
        }
    }
}
