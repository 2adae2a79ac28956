/*
 * Declares the ASP.NET application class whose Application_ and Session_ methods the runtime binds
 * by name to lifecycle events; every body is empty, so those events run no code of this site's
 * own.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;

namespace MILELOR.Mobile.Srv
{
    public class Global : System.Web.HttpApplication
    {

        private void Application_Start(object sender, EventArgs e)
        {

        }

        private void Application_End(object sender, EventArgs e)
        {

        }

        private void Application_Error(object sender, EventArgs e)
        {

        }

        private void Session_Start(object sender, EventArgs e)
        {

        }

        private void Session_End(object sender, EventArgs e)
        {

        }
    }
}
