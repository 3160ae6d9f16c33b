/*
 * Holds one user account: name, password, email and backup email, the create, login and update
 * times, and int fields for iEnableIp, login count, role, state and type.
 */
using System;

namespace TT2011.Model
{
    public class M_Users
    {
        public string cUsername { get; set; }
        public string cPassword { get; set; }
        public string cEmail { get; set; }
        public string cBakEmail { get; set; }
        public DateTime dCreateTime { get; set; }
        public DateTime dLoginTime { get; set; }
        public DateTime dUpdateTime { get; set; }
        public int iEnableIp { get; set; }
        public int iLoginNum { get; set; }
        public int iRoleid { get; set; }
        public int iState { get; set; }
        public int iType { get; set; }
    }
}
