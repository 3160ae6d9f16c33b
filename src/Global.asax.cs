/*
 * Hooks the ASP.NET application and session lifecycle events, but every handler body is empty, so
 * start, request, authentication, error and end events pass through with no added work.
 */
using System;
using System.Web;
using System.Web.SessionState;
using EvmeTro.Session;

namespace EvmeTro
{
    public class Global : System.Web.HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {

        }
        protected void Session_Start(object sender, EventArgs e)
        {

        }
        protected void Application_BeginRequest(Object sender, EventArgs e)
        {

        }
        protected void Application_AuthenticateRequest(Object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Application_Error leaves the error untouched, so no server error is cleared or handled
        /// here.
        /// </summary>
        protected void Application_Error(Object sender, EventArgs e)
        {

        }
        protected void Session_End(Object sender, EventArgs e)
        {

        }
        protected void Application_End(Object sender, EventArgs e)
        {

        }
    }
}
