/*
 * Holds one feedback message: an int class id, the sender's contact, user and company names,
 * email, title, body text, cCertadd, and dFbcreate as creation time.
 */
using System;

namespace TT2011.Model
{
    public class M_Feedback
    {
        public int iClassid { get; set; }
        public string cContacts { get; set; }
        public string cUname { get; set; }
        public string cCompanyname { get; set; }
        public string cEmail { get; set; }
        public string cFbTitle { get; set; }
        public string cFbcontent { get; set; }
        public string cCertadd { get; set; }
        public DateTime dFbcreate { get; set; }
    }
}
