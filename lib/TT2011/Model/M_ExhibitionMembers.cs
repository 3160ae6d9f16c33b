/*
 * Holds one exhibition membership: int ids, iElevel, iEmfileSpace and iLastlid, the main and
 * copy-to email addresses, and the DateTime begin and end of the term.
 */
using System;

namespace TT2011.Model
{
    public class M_ExhibitionMembers
    {
        public int iUid { get; set; }
        public int iSid { get; set; }
        public int iTid { get; set; }
        public int iElevel { get; set; }
        public int iEmfileSpace { get; set; }
        public int iLastlid { get; set; }
        public string cMainEmail { get; set; }
        public string cCopyToEmail { get; set; }
        public DateTime dEmbegin { get; set; }
        public DateTime dEmend { get; set; }
    }
}
