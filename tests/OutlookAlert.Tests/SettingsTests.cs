/*
 * Tests AddinSettings and OutlookUtils on their own: phrase matching against a body and its quoted
 * part, the save and reload round trip, whether an attachment counts, and version parsing. Phrases
 * clears the shared singleton first, so each test starts from its own list.
 */
using System.Drawing;
using System.IO;
using AddinExpress.AddIns.OutlookAlert;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace OutlookAlert.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// A leading '-' marks a phrase as disabled and is trimmed off: "-see files" becomes the
        /// text "see files" with Enable false.
        /// </summary>
        private static AddinSettings Phrases(params string[] texts)
        {
            AddinSettings settings = AddinSettings.Instance;
            settings.Clear();
            foreach (string text in texts)
                settings.AddPhrase(text.TrimStart('-'), !text.StartsWith("-"));
            return settings;
        }

        [Fact]
        public void MatchingIsCaseInsensitiveSkipsDisabledPhrasesAndQuotedText()
        {
            string found;
            AddinSettings settings = Phrases("-see files", "see attachment", "attached");
            // Matching ignores case, and found names "see attachment", which is listed before
            // "attached". A body holding only the disabled "see files" gives false and an empty
            // found.
            Assert.True(settings.CheckExistsExpressions("Please SEE ATTACHMENT, it is attached", out found, ""));
            Assert.Equal("see attachment", found);
            Assert.False(settings.CheckExistsExpressions("see files", out found, ""));
            Assert.Equal("", found);
            // Only the quoted original names it: no alarm; named once more in the new text: alarm.
            Assert.False(settings.CheckExistsExpressions("ok\n> see attachment", out found, "> see attachment"));
            Assert.True(settings.CheckExistsExpressions("attached\n> see attachment", out found, "> see attachment"));
            // found names the phrase from the new text, not the one from the quoted part.
            Assert.Equal("attached", found);
        }

        [Fact]
        public void SettingsAreSavedAndLoadedAgain()
        {
            using (Host host = new Host())
            {
                AddinSettings settings = AddinSettings.Instance;
                // Initialize inside a fresh Host gives the defaults: enabled, with no phrases.
                settings.Initialize();
                Assert.True(settings.Enable);
                Assert.Empty(settings.Data.Phrases);

                Phrases("see attachment", "-see files");
                settings.Enable = false;
                settings.Data.ClientSize = new Size(400, 500);
                // After Save, Initialize must bring back the phrase texts and flags in order, the
                // global Enable and the ClientSize.
                settings.Save();
                settings.Initialize();
                Assert.Equal(new[] { "see attachment", "see files" }, settings.Data.Phrases.ConvertAll(p => p.Text));
                Assert.Equal(new[] { true, false }, settings.Data.Phrases.ConvertAll(p => p.Enable));
                Assert.False(settings.Enable);
                Assert.Equal(new Size(400, 500), settings.Data.ClientSize);
            }
        }

        [Fact]
        public void OnlyAnAttachmentThatIsNotHiddenCounts()
        {
            // No Host is used here; the application is built directly from a version string.
            Outlook.MailItem mail = (Outlook.MailItem)new Outlook.Application("14.0.0.0").CreateItem(Outlook.OlItemType.olMailItem);
            Assert.False(OutlookUtils.Instance.HasVisibleAttachment(mail));
            // An attachment with this property set to true still leaves HasVisibleAttachment
            // false, and a second, plain attachment makes it true.
            mail.Attachments.Add("logo.png").PropertyAccessor.SetProperty("http://schemas.microsoft.com/mapi/proptag/0x7FFE000B", true);
            Assert.False(OutlookUtils.Instance.HasVisibleAttachment(mail));
            mail.Attachments.Add("report.pdf");
            Assert.True(OutlookUtils.Instance.HasVisibleAttachment(mail));
        }

        [Fact]
        public void AppVersionIsTheMajorNumberOfOutlooksVersion()
        {
            // Initialize keeps the major number of "14.0.0.4760", so the static AppVersion becomes
            // Outlook14.
            OutlookUtils.Initialize(new Outlook.Application("14.0.0.4760"));
            Assert.Equal(OutlookVersion.Outlook14, OutlookUtils.AppVersion);
        }
    }
}
