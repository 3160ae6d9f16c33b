namespace TT2011.BLL
{
    public class ShowRoomSeo : PageSeo { }
}
