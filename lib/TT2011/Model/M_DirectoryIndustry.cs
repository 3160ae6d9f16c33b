/*
 * Holds one industry directory entry: an int id, a name, and cFormat and cSuperior text.
 */
namespace TT2011.Model
{
    public class M_DirectoryIndustry
    {
        public int iDioid { get; set; }
        public string cName { get; set; }
        public string cFormat { get; set; }
        public string cSuperior { get; set; }
    }
}
