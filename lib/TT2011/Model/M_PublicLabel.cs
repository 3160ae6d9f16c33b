/*
 * Holds a label's cCode and its cKeyWordss text.
 */
namespace TT2011.Model
{
    public class M_PublicLabel
    {
        public string cCode { get; set; }
        public string cKeyWordss { get; set; }
    }
}
