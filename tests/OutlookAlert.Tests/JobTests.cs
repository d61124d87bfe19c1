/*
 * Runs the add-in through whole jobs, each from the start of a Host. A test starts the add-in with
 * Host.Start, acts on Outlook items, controls or the registry, and then checks the forms, settings
 * and fields that result. Dialogs.Run and Host.Start collect every form opened during the action,
 * in order, and hand each one to the next handler given. AddinSettings.Instance and
 * AddinModule.isRunReplyEvent are static, so every test shares their state.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using AddinExpress.AddIns.OutlookAlert;
using AddinExpress.AddIns.Templates;
using AddinExpress.MSO;
using DevExpress.LookAndFeel;
using Microsoft.Win32;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace OutlookAlert.Tests
{
    /// <summary>
    /// Each job of the add-in, from its start in the Outlook stand-in.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Handler for Dialogs.Run that fails unless the opened form is frmSettings, then dismisses
        /// it. It is internal so other tests can pass it too.
        /// </summary>
        internal static void CloseSettings(Form form)
        {
            Assert.IsType<frmSettings>(form);
            Dialogs.Dismiss(form);
        }

        /// <summary>
        /// Makes an unsent mail with a fixed subject and the given body, through the host's Outlook
        /// application.
        /// </summary>
        private static Outlook.MailItem Mail(Host host, string body)
        {
            Outlook.MailItem mail = (Outlook.MailItem)host.Outlook.CreateItem(Outlook.OlItemType.olMailItem);
            mail.Subject = "Report";
            mail.Body = body;
            return mail;
        }

        [Fact]
        public void TheFirstStartShowsTheAboutFormAndTheHelpOnce()
        {
            using (Host host = new Host(firstStart: true))
            {
                // Two OK answers are queued, one for each expected form: forms[0] must be the
                // about form and forms[1] a form whose text mentions help.
                List<Form> forms = host.Start(Dialogs.Answer(DialogResult.OK), Dialogs.Answer(DialogResult.OK));
                Assert.IsType<aboutForm>(forms[0]);
                Assert.Contains("help", Dialogs.TextOf(forms[1]));
                // A fresh adxRegistry read on the add-in's key shows that the start cleared the
                // first-start flag.
                Assert.False(new adxRegistry(host.Addin.RegistryKey).FirstStart);

                // A second module on the same Namespace, connected after the first one shuts down,
                // must open no form. This proves the cleared flag was kept, so the about and help
                // forms appear only once.
                host.Addin.OnBeginShutdown();
                AddinModule again = new AddinModule();
                again.Namespace = host.Addin.Namespace;
                Assert.Empty(Dialogs.Run(() => { again.OnConnection(host.Outlook); again.OnStartupComplete(); }));
                again.OnBeginShutdown();
            }
        }

        [Fact]
        public void OutlookOlderThan2003GetsANoticeAndNothingElse()
        {
            // With version 10 the notice must appear, and FirstStart stays true because the
            // first-start forms never run.
            using (Host host = new Host("10.0.0.2627", firstStart: true))
            {
                List<Form> forms = host.Start(Dialogs.Answer(DialogResult.OK));
                Assert.Contains("not supported", Dialogs.TextOf(forms[0]));
                Assert.True(new adxRegistry(host.Addin.RegistryKey).FirstStart);
                // Clicking the control again shows only the notice.
                forms = Dialogs.Run(() => host.Addin.ClickControl("Attachment Alarm"), Dialogs.Answer(DialogResult.OK));
                Assert.Contains("not supported", Dialogs.TextOf(forms[0]));
                Outlook.MailItem mail = Mail(host, "see attachment");
                // No handler is given, so the send must go through without opening any form.
                Dialogs.Run(mail.Send);
                Assert.True(mail.Sent);
            }
        }

        [Fact]
        public void TheRibbonAndTheToolsMenuButtonOpenTheSettings()
        {
            // Both versions click the same caption, and CloseSettings fails unless that click
            // opens frmSettings.
            foreach (string version in new[] { "14.0.0.4760", "12.0.0.6423" })
                using (Host host = new Host(version))
                {
                    host.Start();
                    Dialogs.Run(() => host.Addin.ClickControl("Attachment Alarm"), CloseSettings);
                }
        }

        [Fact]
        public void ASendShowsTheTrialFormAndSwitchesTheAlarmOff()
        {
            using (Host host = new Host())
            {
                // The phrase is saved before Start so the started add-in loads it.
                AddinSettings.Instance.AddPhrase("see attachment", true);
                AddinSettings.Instance.Save();
                host.Start();
                Outlook.MailItem mail = Mail(host, "Please see attachment");
                // Cancel on the trial form still lets the mail go out. Reloading with Initialize
                // then shows that both the global Enable and the phrase's own Enable were saved as
                // false.
                Assert.IsType<trialForm>(Dialogs.Run(mail.Send, Dialogs.Answer(DialogResult.Cancel))[0]);
                Assert.True(mail.Sent);
                AddinSettings.Instance.Initialize();
                Assert.False(AddinSettings.Instance.Enable);
                Assert.False(AddinSettings.Instance.Data.Phrases[0].Enable);
            }
        }

        [Fact]
        public void TheSkinFollowsTheColourSchemeAndShutdownReleasesTheExplorers()
        {
            using (Host host = new Host())
            {
                host.Start();
                host.Addin.ChangeOfficeColorScheme(OfficeColorScheme.Black);
                Assert.Equal(adxSkinUtils.GetSkinName(OfficeColorScheme.Black), UserLookAndFeel.Default.SkinName);
                // Dialogs.Field reads the add-in's private explorersManager field: it is set after
                // start and must be null after OnBeginShutdown.
                Assert.NotNull(Dialogs.Field<object>(host.Addin, "explorersManager"));
                host.Addin.OnBeginShutdown();
                Assert.Null(Dialogs.Field<object>(host.Addin, "explorersManager"));
            }
        }

        [Fact]
        public void ARegisteredAddinIsLoadedByOutlookUntilUnregistered()
        {
            // Registration must write LoadBehavior and FriendlyName under this current-user key,
            // and unregistration must remove the whole key.
            const string key = @"Software\Microsoft\Office\Outlook\Addins\olOutlookAlert.AddinModule";
            AddinModule.AddinRegister(typeof(AddinModule));
            using (RegistryKey addin = Registry.CurrentUser.OpenSubKey(key))
            {
                Assert.Equal(3, addin.GetValue("LoadBehavior"));
                Assert.Equal("Attachment Alert for Outlook", addin.GetValue("FriendlyName"));
            }
            AddinModule.AddinUnregister(typeof(AddinModule));
            Assert.Null(Registry.CurrentUser.OpenSubKey(key));
        }

        [Fact]
        public void TheQuotedOriginalOfAReplyOrForwardRaisesNoAlarm()
        {
            using (Host host = new Host())
            {
                host.Start();
                Outlook.MailItem original = Mail(host, "Please see attachment");
                // The original is put into the active explorer's selection, and the phrase is
                // added only after Start.
                host.Outlook.ActiveExplorer().AddToSelection(original);
                AddinSettings.Instance.AddPhrase("see attachment", true);
                string found;
                foreach (System.Func<Outlook.MailItem> respond in new System.Func<Outlook.MailItem>[] { original.Reply, original.Forward })
                {
                    Outlook.MailItem response = respond();
                    response.Display();
                    // When a reply or forward is displayed, the add-in stores its body as a string
                    // array in the REPLYBODY user property. Joined, it equals the body, so passing
                    // it as the quoted text makes "Thanks" plus the body raise no alarm, even
                    // though the phrase is in it.
                    string quoted = string.Concat((string[])response.UserProperties["REPLYBODY"].Value);
                    Assert.Equal(response.Body, quoted);
                    Assert.False(AddinSettings.Instance.CheckExistsExpressions("Thanks" + response.Body, out found, quoted));
                }
                // A new mail, which quotes nothing, gets no REPLYBODY property.
                Outlook.MailItem fresh = Mail(host, "new");
                fresh.Display();
                Assert.Null(fresh.UserProperties["REPLYBODY"]);

                // After shutdown a reply must leave isRunReplyEvent false.
                host.Addin.OnBeginShutdown();
                original.Reply();
                Assert.False(AddinModule.isRunReplyEvent);
            }
        }
    }
}
