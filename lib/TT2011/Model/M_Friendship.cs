/*
 * Holds one link entry as plain text: title, email, picture, cURL and cReverseURL.
 */
namespace TT2011.Model
{
    public class M_Friendship
    {
        public string cTitle { get; set; }
        public string cEmail { get; set; }
        public string cPictures { get; set; }
        public string cURL { get; set; }
        public string cReverseURL { get; set; }
    }
}
