namespace TT2011.BLL
{
    /// <summary>Base page of the category pages: SEO texts from PageSEO as PageSeo reads them.</summary>
    public class OtherPageSeo : PageSeo
    {
    }
}
