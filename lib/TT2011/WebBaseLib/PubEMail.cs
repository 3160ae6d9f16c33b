/*
 * Builds HTML mail from the To, Subject and Body fields. Each send makes a new SmtpClient from the
 * smtp section of web.config. Send sends at once, SendAsync on a thread-pool thread, and GroupSend
 * one message per address. The fields are read when the message is built, so set them before
 * calling a send.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net.Configuration;
using System.Net.Mail;
using System.Web;
using System.Threading;

namespace TT2011.WebBaseLib
{
    /// <summary>Sends HTML mail through the system.net/mailSettings of web.config.</summary>
    public class PubEMail
    {
        public string To;
        public string Subject;
        public string Body;

        public static PubEMail CreateInstance()
        {
            return new PubEMail();
        }

        private static SmtpSection Settings
        {
            get { return (SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp"); }
        }

        /// <summary>A client of web.config's mail settings (Mono's SmtpClient reads none); a relative pickup folder lies under the site.</summary>
        private static SmtpClient Client()
        {
            SmtpClient c = new SmtpClient(Settings.Network.Host, Settings.Network.Port);
            c.DeliveryMethod = Settings.DeliveryMethod;
            if (c.DeliveryMethod == SmtpDeliveryMethod.SpecifiedPickupDirectory)
            {
                // Path.Combine returns the configured path unchanged when it is already absolute;
                // the folder is created if missing.
                c.PickupDirectoryLocation = Path.Combine(HttpRuntime.AppDomainAppPath, Settings.SpecifiedPickupDirectory.PickupDirectoryLocation);
                Directory.CreateDirectory(c.PickupDirectoryLocation);
            }
            return c;
        }

        private MailMessage Message(string[] to)
        {
            MailMessage m = new MailMessage();
            // The sender is always the section's From; a missing or empty From throws here.
            m.From = new MailAddress(Settings.From);
            foreach (string t in to)
                if (!string.IsNullOrEmpty(t)) m.To.Add(t);
            m.Subject = Subject;
            m.Body = Body;
            m.IsBodyHtml = true;
            return m;
        }

        public void Send()
        {
            using (SmtpClient c = Client())
                c.Send(Message(new string[] { To }));
        }

        public void SendAsync()
        {
            // The message is built on the caller's thread, so later changes to the fields do not
            // affect it. Errors go to the error log with To, not to the caller.
            MailMessage m = Message(new string[] { To });
            ThreadPool.QueueUserWorkItem(delegate
            {
                try { using (SmtpClient c = Client()) c.Send(m); }
                catch (Exception ex) { TT2011.Error.OutError.WriteErrorLog(ex, "PubEMail", "SendAsync", To); }
            });
        }

        /// <summary>One mail to each address.</summary>
        public void GroupSend(string[] to)
        {
            // One client sends every mail; an exception on one address stops the rest, while mails
            // already sent stay sent.
            using (SmtpClient c = Client())
                foreach (string t in to)
                    if (!string.IsNullOrEmpty(t)) c.Send(Message(new string[] { t }));
        }
    }
}
