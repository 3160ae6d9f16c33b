using TT2011.WebBaseLib;

namespace EvmeTro.Session
{
    /// <summary>The signed-in member, read from the "ticket" cookie that the member sign-in sets.</summary>
    public static class EvmeTroSession
    {
        /// <summary>The user id (the first of the ticket's 8 fields), "0" when nobody is signed in.</summary>
        public static string GetUserID()
        {
            string[] us = PubEncryptionFunc.PublicDecrypt(PubEncryptionFunc.PublicDecrypts(PubCookieFunc.GetCookie("ticket"))).Split('|');
            return us.Length == 8 ? us[0] : "0";
        }
    }
}
