/*
 * Holds a product group's int id, its name, and its cCategoryRelation and cFormatedUrl text, as
 * plain properties with no logic.
 */
namespace TT2011.Model
{
    /// <summary>A company's own product group.</summary>
    public class M_ProductCategorys
    {
        public int iCID { get; set; }
        public string cCategoryName { get; set; }
        public string cCategoryRelation { get; set; }
        public string cFormatedUrl { get; set; }
    }
}
