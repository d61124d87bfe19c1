// Does Outlook's part for the add-in: creates the Outlook stand-in with one explorer, loads the
// add-in as Office does, passes it one user action and shuts it down.
using System;
using AddinExpress.AddIns.OutlookAlert;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace OutlookHost
{
    static class Program
    {
        const string Usage = "usage: OutlookHost [--outlook VERSION] settings\n       OutlookHost [--outlook VERSION] send SUBJECT BODY [FILE...]";

        [STAThread]
        static int Main(string[] args)
        {
            string version = "14.0.0.0";
            int first = 0;
            if (args.Length >= 2 && args[0] == "--outlook")
            {
                version = args[1];
                first = 2;
            }
            string action = args.Length > first ? args[first] : null;
            if (!(action == "settings" && args.Length == first + 1) && !(action == "send" && args.Length >= first + 3))
            {
                Console.Error.WriteLine(Usage);
                return 1;
            }

            Outlook.Application outlook = new Outlook.Application(version);
            outlook.Explorers.Add();
            AddinModule addin = new AddinModule();
            addin.OnConnection(outlook);
            addin.OnStartupComplete();
            if (action == "settings")
            {
                // The button the user clicks: the ribbon's from Outlook 2010 on, the Tools menu's before.
                addin.ClickControl("Attachment Alarm");
            }
            else
            {
                Outlook.MailItem mail = (Outlook.MailItem)outlook.CreateItem(Outlook.OlItemType.olMailItem);
                mail.Subject = args[first + 1];
                mail.Body = args[first + 2];
                for (int i = first + 3; i < args.Length; i++)
                    mail.Attachments.Add(args[i]);
                mail.Send();
                Console.WriteLine(mail.Sent ? "sent" : "send cancelled");
            }
            addin.OnBeginShutdown();
            return 0;
        }
    }
}
