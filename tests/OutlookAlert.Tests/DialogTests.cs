/*
 * Drives the add-in's settings dialog end to end: each test seeds the settings with phrases, opens
 * the dialog through the host's "Attachment Alarm" ribbon button, works its controls, and then
 * reads back the settings data. Open is the path every test takes: it saves the phrases and a
 * known size before the host starts, hands the shown form to the test's action, and initializes
 * the settings again before returning Data. The dialog opens with its controls disabled, so Unlock
 * enables them directly before any editing. Private controls are reached by name through
 * Dialogs.Field, protected key and mouse handlers are called by reflection, and Box returns the
 * text of the message box an action opens after answering it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AddinExpress.AddIns.OutlookAlert;
using AddinExpress.AddIns.Templates;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using Xunit;

namespace OutlookAlert.Tests
{
    /// <summary>
    /// The settings dialog, opened from the ribbon button over saved phrases. Behind the licence
    /// check, each test unlocks the controls itself.
    /// </summary>
    public class DialogTests
    {
        /// <summary>What the settings file holds once the dialog is closed.</summary>
        private static AddinSettingsData Open(Action<frmSettings> act, params string[] saved)
        {
            // The settings are initialized again and Data is read while still inside the using
            // block, so the host is still alive when the result is taken.
            using (Host host = new Host())
            {
                // A leading '-' marks a phrase saved disabled: "-see files" is stored as "see
                // files" with enable false. TrimStart drops every leading '-', so "--x" also
                // becomes "x".
                foreach (string text in saved)
                    AddinSettings.Instance.AddPhrase(text.TrimStart('-'), !text.StartsWith("-"));
                // A fixed size is saved so the first test can check that the form opens at
                // 360×480, and the save tests can tell a new size apart from it.
                AddinSettings.Instance.Data.ClientSize = new Size(360, 480);
                AddinSettings.Instance.Save();
                host.Start();
                // The first delegate clicks the ribbon button that opens the dialog, and the
                // second gets the shown form. Each test's action ends by closing the form, through
                // JobTests.CloseSettings or the OK button.
                Dialogs.Run(() => host.Addin.ClickControl("Attachment Alarm"), f => act((frmSettings)f));
                AddinSettings.Instance.Initialize();
                return AddinSettings.Instance.Data;
            }
        }

        private static frmSettings Unlock(frmSettings form)
        {
            // These are the controls the first test finds disabled; they are enabled by name so
            // that the edit tests can run without a licence.
            foreach (string name in new[] { "edAdd", "btnAdd", "btnEdit", "btnDelete", "edEnable" })
                Dialogs.Field<Control>(form, name).Enabled = true;
            form.trList.Enabled = true;
            Template(form).btnOk.Enabled = true;
            return form;
        }

        private static DialogTemplate Template(Form form)
        {
            return Dialogs.Field<DialogTemplate>(form, "ucOptionsTemplate");
        }

        private static string[] Phrases(frmSettings form)
        {
            // Reads the "ID" column of each top-level node in display order, which is the order
            // the save test expects the phrases to be written in.
            return Enumerable.Range(0, form.trList.Nodes.Count).Select(i => form.trList.Nodes[i].GetDisplayText("ID")).ToArray();
        }

        /// <summary>The message of the one message box that the action opens, answered.</summary>
        private static string Box(Action action, DialogResult answer = DialogResult.OK)
        {
            // Takes the first message box Run captured; answer is the button used to dismiss it,
            // OK unless the caller asks for another, such as Yes for the delete confirmation.
            return Dialogs.TextOf(Dialogs.Run(action, Dialogs.Answer(answer))[0]);
        }

        private static void Press(Control control, Keys key)
        {
            // OnKeyDown is protected, so it is invoked by reflection to make the control handle
            // the key as if it were pressed, with no real keyboard or focus needed.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new KeyEventArgs(key) });
        }

        private static void Edit(frmSettings form, int row, string text)
        {
            // Focuses the row, opens its in-place editor with the Edit button, and puts text in
            // the editor without committing it; callers then commit with Enter or cancel with
            // Escape through Press.
            form.trList.FocusedNode = form.trList.Nodes[row];
            Dialogs.Field<Button>(form, "btnEdit").PerformClick();
            form.trList.ActiveEditor.Text = text;
        }

        [Fact]
        public void ItOpensWithTheSavedPhrasesLockedByTheLicence()
        {
            Open(form =>
            {
                Assert.Equal(new[] { "see attachment", "see files" }, Phrases(form));
                // A node's check mark shows whether its phrase is enabled: "see attachment" was
                // saved enabled, and "-see files" was saved disabled.
                Assert.True(form.trList.Nodes[0].Checked);
                Assert.False(form.trList.Nodes[1].Checked);
                Assert.True(Dialogs.Field<CheckEdit>(form, "edEnable").Checked);
                Assert.False(form.trList.Enabled || Dialogs.Field<TextEdit>(form, "edAdd").Enabled || Template(form).btnOk.Enabled);
                Assert.Equal(BarItemVisibility.Always, Template(form).ShowActivateButton);
                Assert.Equal(new Size(360, 480), form.Size);
                JobTests.CloseSettings(form);
            }, "see attachment", "-see files");
        }

        [Fact]
        public void AddingRefusesEmptyDuplicateAndOverlongPhrases()
        {
            Open(form =>
            {
                TextEdit edAdd = Dialogs.Field<TextEdit>(Unlock(form), "edAdd");
                Button btnAdd = Dialogs.Field<Button>(form, "btnAdd");
                // Text of only spaces counts as empty and is refused.
                edAdd.Text = "   ";
                Assert.Contains("Please enter", Box(btnAdd.PerformClick));
                edAdd.Text = "see files";
                Assert.Contains("already in the list", Box(btnAdd.PerformClick));
                // Surrounding spaces are trimmed, and the new phrase is added checked and focused.
                edAdd.Text = " see report ";
                btnAdd.PerformClick();
                Assert.Equal(new[] { "see files", "see report" }, Phrases(form));
                Assert.True(form.trList.FocusedNode.Checked);
                Assert.Equal("see report", form.trList.FocusedNode.GetDisplayText("ID"));
                // The length check runs as soon as the text changes, not on Add: 301 characters is
                // one over the 300 limit, so the message appears and the box is cleared.
                Assert.Contains("300 characters", Box(() => edAdd.Text = new string('x', 301)));
                Assert.Equal("", edAdd.Text);
                JobTests.CloseSettings(form);
            }, "see files");
        }

        [Fact]
        public void EditingCutsRestoresAndTrims()
        {
            Open(form =>
            {
                TreeList tree = Unlock(form).trList;
                Edit(form, 0, new string('y', 301));
                // On Enter the 301-character text is cut to 300 and the message shows, but the
                // editor stays open in the Editing state until Escape.
                Assert.Contains("300 characters", Box(() => Press(tree.ActiveEditor, Keys.Enter)));
                Assert.Equal(new string('y', 300), Phrases(form)[0]);
                Assert.Equal(TreeListState.Editing, tree.State);
                Press(tree.ActiveEditor, Keys.Escape);

                Edit(form, 0, " ");
                Assert.Contains("Please enter", Box(() => Press(tree.ActiveEditor, Keys.Enter)));
                Press(tree.ActiveEditor, Keys.Escape);
                Edit(form, 0, "see files");
                Assert.Contains("already in the list", Box(() => Press(tree.ActiveEditor, Keys.Enter)));
                Press(tree.ActiveEditor, Keys.Escape);
                // After the Escapes, row 0 still holds the 300 y's that were cut, and row 1 is
                // unchanged, so the refused edits left the stored phrases alone.
                Assert.Equal(new[] { new string('y', 300), "see files" }, Phrases(form));

                Edit(form, 1, "  see all files ");
                // A valid edit is trimmed on Enter and closes the editor, bringing the tree back
                // to Regular.
                Press(tree.ActiveEditor, Keys.Enter);
                Assert.Equal(TreeListState.Regular, tree.State);
                Assert.Equal("see all files", Phrases(form)[1]);
                JobTests.CloseSettings(form);
            }, "see attachment", "see files");
        }

        [Fact]
        public void DeleteDisableAndDragThenOkSavesTheListInOrder()
        {
            AddinSettingsData data = Open(form =>
            {
                TreeList tree = Unlock(form).trList;
                tree.FocusedNode = tree.Nodes[2];
                // Row 2 is "attached"; the confirmation quotes the phrase, and answering Yes
                // removes it, which leaves "see attachment" and "see files".
                Assert.Contains("'attached'", Box(Dialogs.Field<Button>(form, "btnDelete").PerformClick, DialogResult.Yes));

                // A right click on the second row opens the context menu; Disable unchecks it.
                Point row = new Point(60, tree.Font.Height + 10);
                Cursor.Position = tree.PointToScreen(row);
                typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Right, 1, row.X, row.Y, 0) });
                // The menu is the private ContextMenuStrip held by the PopupMenu; the '&' in
                // "Dis&able" marks its access key.
                ContextMenuStrip menu = Dialogs.Field<ContextMenuStrip>(Dialogs.Field<PopupMenu>(form, "ppmTree"), "menu");
                menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "Dis&able").PerformClick();
                Assert.False(tree.Nodes[1].Checked);

                // The second row is dragged above the first.
                MethodInfo mouse = typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
                mouse.Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Left, 1, row.X, row.Y, 0) });
                typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Left, 0, row.X, 2, 0) });
                typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Left, 1, row.X, 2, 0) });

                // The outer Size is set here, yet the test expects data.ClientSize to come out at
                // the same 400×520.
                form.Size = new Size(400, 520);
                Template(form).btnOk.PerformClick();
            }, "see attachment", "see files", "attached");
            // Traced: after the delete the list is ["see attachment", "see files"]; Disable turns
            // off "see files", and the drag puts it first, giving [see files: false, see
            // attachment: true].
            Assert.Equal(new[] { "see files", "see attachment" }, data.Phrases.Select(p => p.Text));
            Assert.Equal(new[] { false, true }, data.Phrases.Select(p => p.Enable));
            Assert.Equal(new Size(400, 520), data.ClientSize);
        }

        [Fact]
        public void CancelDiscardsAndClosingOtherwiseAsksButTheSizeIsKept()
        {
            AddinSettingsData data = Open(form =>
            {
                // Space toggles the check of the focused first row, turning off "see attachment"
                // in the form only.
                Press(Unlock(form).trList, Keys.Space);
                Assert.False(form.trList.Nodes[0].Checked);
                form.Size = new Size(410, 530);
                // Closed as Windows closes a dialog by its X: the result is Cancel when FormClosing runs.
                typeof(Form).GetField("dialog_result", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, DialogResult.Cancel);
                // With the result set to Cancel, closing asks whether to save changes; answering
                // Cancel to that keeps the form open.
                Assert.Contains("save changes", Box(form.Close, DialogResult.Cancel));
                Assert.True(form.Visible);
                JobTests.CloseSettings(form);
            }, "see attachment");
            // The unchecking was discarded, so the phrase is still saved enabled, but the size set
            // before closing was kept.
            Assert.True(data.Phrases[0].Enable);
            Assert.Equal(new Size(410, 530), data.ClientSize);
        }
    }
}
