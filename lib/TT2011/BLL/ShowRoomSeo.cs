namespace TT2011.BLL
{
    /// <summary>Base page of a company's pages (its offers, an offer, a buy lead): SEO texts from PageSEO as PageSeo reads them.</summary>
    public class ShowRoomSeo : PageSeo
    {
    }
}
