/*
 * Edits the list of alarm keywords held in the shared settings object. Each keyword is a root node
 * of the tree list, and its checkbox marks it as enabled; a separate checkbox holds the global
 * enable flag. Opening the in-place editor is gated: trList_ShowingEditor cancels it unless
 * EditAvailable was set just before, by a double-click, F2, Enter or DoEdit. Edits pass through
 * trList_ValidatingEditor, which can ask HiddenEditor to reopen the editor. The change handlers
 * set CancelAvailable, which also sets WasChanged. OK saves everything, and FormClosing uses
 * WasChanged to decide whether to ask before discarding. Licence state read through AdxThreadInfo
 * enables or disables the editing controls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace AddinExpress.AddIns.OutlookAlert
{
	/// <summary>
	/// Summary description for frmSettings.
	/// </summary>
    public partial class frmSettings : Form
	{
        private AddinExpress.AddIns.Templates.DialogTemplate ucOptionsTemplate;
        private DevExpress.XtraEditors.CheckEdit edEnable;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.LabelControl laAdd;
        private DevExpress.XtraEditors.TextEdit edAdd;
        private DevExpress.XtraEditors.SimpleButton btnEdit;

        /// <summary>
        /// Each node stores its keyword under the column field "ID" (expressionColumn.FieldName),
        /// and the node's Checked state is that keyword's enabled flag.
        /// </summary>
        public DevExpress.XtraTreeList.TreeList trList;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn expressionColumn;
        private DevExpress.XtraBars.PopupMenu ppmTree;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        /// <summary>
        /// Hosts the right-click menu ppmTree, whose items are shown only over tree cells.
        /// </summary>
        public DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarButtonItem cbtnEdit;
        private DevExpress.XtraBars.BarButtonItem cbtnDelete;
        private DevExpress.XtraBars.BarButtonItem cbtnDisable; 
        private DevExpress.XtraBars.BarButtonItem cbtnEnable;

        /// <summary>
        /// Set from the constructor argument and passed to DoColorThemeChanged, whose body is
        /// empty.
        /// </summary>
        internal int officeTheme;

        /// <summary>
        /// Set only by LoadSettings; SaveSettings writes nothing unless it is true.
        /// </summary>
        private bool WasLoadSettings = false;
        /// <summary>
        /// One-shot permission to open the cell editor, consumed and cleared by
        /// trList_ShowingEditor on each attempt.
        /// </summary>
        private bool EditAvailable = false;
        /// <summary>
        /// True between ShownEditor and HiddenEditor; while it is true, Enter posts the edit
        /// instead of granting a new one.
        /// </summary>
        private bool IsEditor = false;
        /// <summary>
        /// Set by the dialog's Cancel button so that FormClosing discards changes without asking;
        /// it is reset in that handler's finally block.
        /// </summary>
        private bool isCancelClick;
        /// <summary>
        /// Set by the validator after it truncates or reverts a value, so that HiddenEditor reopens
        /// the editor for another try.
        /// </summary>
        private bool needShowEditorAfterEndEdit = false;
        /// <summary>
        /// Written only through the CancelAvailable setter and reset in the constructor;
        /// FormClosing reads it to decide whether to prompt.
        /// </summary>
        private bool WasChanged = false;

        string ValueBeforeEdit = string.Empty;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// LoadSettings runs before the Cancel button is enabled and mapped to Esc. What loading
        /// sets does not count as a change, so only later changes make closing ask.
        /// </summary>
        public frmSettings(int officeColorTheme)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            LoadSettings();
            this.CancelAvailable = true;
            this.WasChanged = false;
            this.CancelButton = this.ucOptionsTemplate.btnCancel;
            officeTheme = officeColorTheme;
            this.DoColorThemeChanged(officeTheme);

            //Update buttons state
            using (AdxThreadInfo thr = new AdxThreadInfo())
                UpdateControls(thr);
		}

        /// <summary>
        /// Every read and write goes to the single AddinSettings.Instance, so the form edits shared
        /// add-in state directly.
        /// </summary>
        internal AddinSettings Settings
        {
            get
            {
                return AddinSettings.Instance;
            }
        }

        internal void DoColorThemeChanged(int theme)
        {
        }


        //Cancel button
        internal bool CancelAvailable
        {
            get
            {
                return this.ucOptionsTemplate.btnCancel.Enabled;
            }
            // Also copies the value into WasChanged, so assigning false would clear the change
            // flag as well.
            set
            {
                this.ucOptionsTemplate.btnCancel.Enabled = value;
                this.WasChanged = value;
            }
        }

        /// <summary>
        /// Clearing first removes the two sample nodes added at design time; phrases are then
        /// appended in their stored order, and each node's checkbox follows Phrase.Enable.
        /// </summary>
        private void LoadSettings()
        {
            this.WasLoadSettings = true;
            trList.Nodes.Clear();
            for (int i = 0; i < Settings.Data.Phrases.Count; i++)
            {
                Phrase p = Settings.Data.Phrases[i];
                DevExpress.XtraTreeList.Nodes.TreeListNode rootNode = trList.AppendNode(new object[] { p.Text }, -1);
                rootNode.Checked = p.Enable;
            }
            edEnable.Checked = Settings.Enable;

            // The stored size is applied only when width > 300 and height > 400: 354x471 is used,
            // while 280x500 leaves the designer size.
            if ((Settings.Data.ClientSize.Width > 300) & (Settings.Data.ClientSize.Height > 400))
            {
                // SaveSettings and SaveOnlySize store this.Size in the same field, so the value
                // round-trips even though it is named ClientSize.
                this.Size = Settings.Data.ClientSize;
            }
        }

        /// <summary>
        /// Replaces the stored phrases with the tree's root nodes, in tree order with their checked
        /// state, so drag-and-drop reordering is saved too.
        /// </summary>
        private void SaveSettings()
        {
            Log.AddMessage("SaveSettings");
            if (WasLoadSettings)
            {
                // Settings is cleared before re-adding, so any keyword deleted from the tree is
                // dropped from the stored list.
                Settings.Clear();
                for (int i = 0; i < trList.Nodes.Count; i++)
                {
                    DevExpress.XtraTreeList.Nodes.TreeListNode tln = trList.Nodes[i];
                    Settings.AddPhrase(tln.GetValue(expressionColumn.FieldName).ToString(), tln.Checked);
                }

                Settings.Enable = edEnable.Checked;
                Settings.Data.ClientSize = this.Size;
                Settings.Save();
            } else
            {
                // Without a prior load, the method shows and logs a message and writes nothing.
                MessageBox.Show(string.Format("Break SaveSettings WasLoadSettings = {0}", WasLoadSettings));
                Log.AddMessage(string.Format("Break SaveSettings WasLoadSettings = {0}", WasLoadSettings));
            }

        }

        /// <summary>
        /// Runs on every close, including cancelled ones, so the window size persists even when
        /// keyword edits are discarded.
        /// </summary>
        private void SaveOnlySize()
        {
            Settings.Data.ClientSize = this.Size;
            Settings.Save();
        }

        #region AddButton
        private void btnAdd_Click(object sender, EventArgs e)
        {
            DoAddAlarmWord();
        }

        /// <summary>
        /// Trims the typed text before checking it, so "  invoice " is added as "invoice". An empty
        /// result gives a warning; a keyword that FindNodeByKeyID already finds gives a warning and
        /// adds nothing. A new node starts checked and focused, and the input box is cleared.
        /// </summary>
        private void DoAddAlarmWord()
        {
            string newKey = edAdd.Text.Trim();

            if (newKey.Length == 0)
            {
                MessageBox.Show("Please enter an alarm keyword or phrase.", "Attachment Alarm", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            if (newKey.Length > 0)
            {
                if (trList.FindNodeByKeyID(newKey) != null)
                {
                    MessageBox.Show("This alarm key word is already in the list. Please enter another one.", "Attachment Alarm", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (trList.FindNodeByKeyID(newKey) == null)
                {
                    DevExpress.XtraTreeList.Nodes.TreeListNode nd = trList.AppendNode(new object[] { newKey }, -1);
                    nd.Checked = true;
                    edAdd.Text = string.Empty;
                    trList.FocusedNode = nd;
                    // Marks the dialog as changed so that closing asks about saving.
                    CancelAvailable = true;
                }
            }
        }
        #endregion

        #region EditButton

        private void btnEdit_Click(object sender, EventArgs e)
        {
            DoEdit("btnEdit_Click");
        }
        #endregion
        #region DeleteButton
        private void btnDelete_Click(object sender, EventArgs e)
        {
            Delete();
        }
        #endregion

        #region OK/CANCEL
        private void ucOptionsTemplate_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// OK writes the whole keyword list, the enable flag and the size through SaveSettings.
        /// </summary>
        private void ucOptionsTemplate_AdxOkClick(object sender, EventArgs e)
        {
            SaveSettings();
        }
        #endregion

        private void edEnable_CheckedChanged(object sender, EventArgs e)
        {
            this.CancelAvailable = true;
        }

        /// <summary>
        /// Opening the editor counts as a change even if the text stays the same, so closing will
        /// then ask about saving.
        /// </summary>
        private void trList_ShownEditor(object sender, EventArgs e)
        {
            this.CancelAvailable = true;
            IsEditor = true;
            ValueBeforeEdit = trList.Selection[0].GetDisplayText("ID");
            // Moves the caret to the end of the selected text, so the first keystroke does not
            // replace the whole keyword.
            CursorToEndInSelectedText();
        }

        private void trList_HiddenEditor(object sender, EventArgs e)
        {
            IsEditor = false;
            ValueBeforeEdit = string.Empty;

            // EditAvailable must be set before ShowEditor, because trList_ShowingEditor would
            // otherwise cancel the reopening.
            if (needShowEditorAfterEndEdit)
            {
                EditAvailable = true;
                trList.ShowEditor();
            }

            needShowEditorAfterEndEdit = false;
        }

        private void trList_AfterCheckNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            this.CancelAvailable = true;
        }

        #region OutlookSecurityActivate
        private void ucOptionsTemplate_AdxActivateClick(object sender, EventArgs e)
        {
            ActivateProduct();
        }

        /// <summary>
        /// Passes the product title, the full path of help.chm in the add-in folder and the host
        /// name to AppObject.Method2, then refreshes the controls from the same thread info.
        /// </summary>
        private void ActivateProduct()
        {
            using (AdxThreadInfo thr = new AdxThreadInfo())
            {
                string helpFilePath = System.IO.Path.Combine(AddinExpress.AddIns.Common.OL.adxUtils.GetAppDirectory(), System.IO.Path.GetFileName("help.chm"));
                thr.AppObject.Method2("Attachment Alarm for Outlook", helpFilePath, "Outlook");
                UpdateControls(thr);
            }
        }

        /// <summary>
        /// The Activate button is hidden only when the version is both registered and activated.
        /// The disabling block runs last, so it wins whenever AppObject is null. Not activated with
        /// TrialDays 5 matches neither block, so the controls keep their current state.
        /// </summary>
        private void UpdateControls(AdxThreadInfo thr)
        {
            if ((thr.RegisteredVersion == true) && (thr.ActivatedVersion == true))
                ucOptionsTemplate.ShowActivateButton = DevExpress.XtraBars.BarItemVisibility.Never;
            else
                ucOptionsTemplate.ShowActivateButton = DevExpress.XtraBars.BarItemVisibility.Always;

            if (thr.ActivatedVersion == true)
            {
                edAdd.Enabled = true;
                btnAdd.Enabled = true;
                trList.Enabled = true;
                btnEdit.Enabled = true;
                btnDelete.Enabled = true;
                edEnable.Enabled = true;
            }

            if ((thr.AppObject == null) || ((thr.ActivatedVersion == false) && (thr.TrialDays <= 0)))
            {
                edAdd.Enabled = false;
                btnAdd.Enabled = false;
                trList.Enabled = false;
                btnEdit.Enabled = false;
                btnDelete.Enabled = false;
                edEnable.Enabled = false;
                ucOptionsTemplate.btnOk.Enabled = false;
            }
        }
        #endregion

        #region Support/Help/About
        private void ucOptionsTemplate_AdxAboutClick(object sender, EventArgs e)
        {
            using (AdxThreadInfo thr = new AdxThreadInfo())
            {
                thr.ShowAboutForm(DevExpress.XtraBars.BarItemVisibility.Never);
            }
        }

        private void ucOptionsTemplate_AdxHelpClick(object sender, EventArgs e)
        {
            string executableFolder = AddinExpress.AddIns.Common.OL.adxUtils.GetAppDirectory();
            string helpFilePath = executableFolder + "\\help.chm";
            // If help.chm is missing, nothing happens.
            if (System.IO.File.Exists(helpFilePath))
                System.Diagnostics.Process.Start(helpFilePath);
        }

        private void ucOptionsTemplate_AdxSupportClick(object sender, EventArgs e)
        {
            using (AdxThreadInfo thr = new AdxThreadInfo())
            {
                // Closing first runs FormClosing, which may prompt; the support mail is started
                // afterwards in either case.
                this.Close();
                System.Diagnostics.Process.Start(thr.GenerateSupportMail());
            }
        }
        #endregion

        private void ucOptionsTemplate_SizeChanged(object sender, EventArgs e)
        {
            DoSizeChanged();
        }

        private void DoSizeChanged()
        {
        }

        private void trList_MouseUp(object sender, MouseEventArgs e)
        {
            DevExpress.XtraTreeList.TreeList tl = sender as DevExpress.XtraTreeList.TreeList;

            // Reacts only to a plain right-click while the tree is not editing or dragging, and
            // only over a cell.
            if (e.Button == MouseButtons.Right &&
                    Control.ModifierKeys == Keys.None &&
                    tl.State == DevExpress.XtraTreeList.TreeListState.Regular)
            {
                Point clientCursorPosition = tl.PointToClient(Control.MousePosition);
                DevExpress.XtraTreeList.TreeListHitInfo hit = tl.CalcHitInfo(clientCursorPosition);
                if (hit.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Cell)
                {
                    // Focuses the clicked node, so the menu and the Selection[0] it reads refer to
                    // the node under the cursor.
                    tl.FocusedNode = hit.Node;
                    if (trList.Selection.Count > 0)
                    {
                        // Only one of Enable and Disable is shown: a checked node offers Disable,
                        // an unchecked one offers Enable.
                        if (trList.Selection[0].Checked)
                        {
                            cbtnDisable.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                            cbtnEnable.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                        } else
                        {
                            cbtnDisable.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                            cbtnEnable.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                        }
                    }
                    else
                    {
                        // With no selection only Disable is hidden, so Enable keeps its visibility
                        // from the last time the menu opened.
                        cbtnDisable.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    }   
                    
                    ppmTree.ShowPopup(Control.MousePosition);
                }
            }
        }
 
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Focuses the tree, grants the one-shot edit permission and opens the editor on the
        /// focused node.
        /// </summary>
        private void DoEdit(string source)
        {
            trList.Focus();
            EditAvailable = true;
            trList.ShowEditor();
            this.CancelAvailable = true;
        }

        /// <summary>
        /// Commits the active editor's value, which runs trList_ValidatingEditor.
        /// </summary>
        private void DoPost()
        {
            trList.PostEditor();
        }
        #region Edit
        private void cbtnEdit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DoEdit("cbtnEdit_ItemClick");
        }
        #endregion

        #region Delete
        private void cbtnDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Delete();
        }

        /// <summary>
        /// Acts only on the first selected node and removes it after a Yes answer; No leaves the
        /// list and the change flag untouched.
        /// </summary>
        private void Delete()
        {
            if (trList.Selection.Count > 0)
            {
                if (MessageBox.Show(
                    string.Format("Do you want to delete the keyword '{0}'?", trList.Selection[0].GetDisplayText("ID")),
                    "Attachment Alarm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    trList.Nodes.Remove(trList.Selection[0]);
                    this.CancelAvailable = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// Shared by the Enable and Disable menu items; it flips the first selected node's
        /// checkbox.
        /// </summary>
        private void cbtnEnableDisable_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (trList.Selection.Count > 0)
            {
                trList.Selection[0].Checked = !trList.Selection[0].Checked;
                this.CancelAvailable = true;
            }
        }

        private void ucOptionsTemplate_AdxCancelClick(object sender, EventArgs e)
        {
            isCancelClick = true;
        }

        /// <summary>
        /// Saves the size first in all cases. With a Cancel result and a recorded change, it asks
        /// Yes/No/Cancel unless the Cancel button was used, in which case changes are dropped.
        /// Cancel keeps the form open, Yes saves everything and No discards.
        /// </summary>
        private void frmSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                SaveOnlySize();

                // CancelAvailable is set whenever something changes, and WasChanged records it.
                if ((this.DialogResult == DialogResult.Cancel) && this.WasChanged)
                {
                    DialogResult dr = DialogResult.No;
                    if (!isCancelClick)
                        dr = MessageBox.Show("Do you want to save changes?", "Attachment Alarm", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (dr == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }

                    if (dr == DialogResult.Yes) SaveSettings();
                }

            }
            finally
            {
                // Resetting here means a later close by another route, after a cancelled one,
                // prompts again.
                isCancelClick = false;
            }

        }

        private void trList_Enter(object sender, EventArgs e)
        {
            
        }

        private void trList_Click(object sender, EventArgs e)
        {
            // Moves focus into the tree on click, so its key handlers receive Delete, F2 and
            // Enter.
            trList.Focus();
        }

        private void trList_TextChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// The length check uses the untrimmed text: a 305-character value is cut to its first 300
        /// characters, and the handler returns before the trim and duplicate checks. A blank value
        /// or a duplicate reverts to the editor's OldEditValue. In each rejection the editor
        /// reopens. An accepted value is stored trimmed, so "  tax  " becomes "tax".
        /// </summary>
        private void trList_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            string s = e.Value.ToString().Trim();
            if (e.Value.ToString().Length > 300)
            {
                MessageBox.Show("The key word can contain 300 characters maximum.", "Attachment Alarm", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Value = e.Value.ToString().Remove(300);
                needShowEditorAfterEndEdit = true;
                return;
            }

            if (s.Length == 0)
            {
                MessageBox.Show("Please enter an alarm keyword or phrase.", "Attachment Alarm", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                e.Value = ((DevExpress.XtraTreeList.TreeList)sender).ActiveEditor.OldEditValue.ToString();
                needShowEditorAfterEndEdit = true;
                return;
            }

            DevExpress.XtraTreeList.Nodes.TreeListNode n = ((DevExpress.XtraTreeList.TreeList)sender).FindNodeByKeyID(s);
            // A match on the node being edited is not a duplicate, so saving a keyword unchanged
            // is allowed.
            if ((n != null) && (trList.Selection[0] != n))
            {
                MessageBox.Show("This alarm key word is already in the list. Please enter another one.", "Attachment Alarm", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                e.Value = ((DevExpress.XtraTreeList.TreeList)sender).ActiveEditor.OldEditValue.ToString();
                needShowEditorAfterEndEdit = true;
                return;
            }



            e.Value = s;
        }

        /// <summary>
        /// Because ShowEditorOnMouseUp is on, a plain click would open the editor; this one-shot
        /// gate cancels it unless permission was granted just before.
        /// </summary>
        private void trList_ShowingEditor(object sender, CancelEventArgs e)
        {
            e.Cancel = !EditAvailable;
            EditAvailable = false;
        }

        /// <summary>
        /// Only grants permission; the next editor-showing attempt consumes it.
        /// </summary>
        private void trList_DoubleClick(object sender, EventArgs e)
        {
            EditAvailable = true;
        }

        /// <summary>
        /// Delete removes the selected keyword after confirmation, and F2 grants edit permission.
        /// Enter grants permission when no editor is open and commits the edit when one is, so the
        /// same key both starts and finishes editing.
        /// </summary>
        private void trList_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Delete) && !e.Shift && !e.Alt)
            {
                Delete();
            }

            if ((e.KeyCode == Keys.F2) && !e.Shift && !e.Alt)
            {
                EditAvailable = true;
            }

            if ((e.KeyCode == Keys.Enter) && !e.Shift && !e.Alt)
            {
                if (!IsEditor) 
                {
                    EditAvailable = true;
                } else 
                {
                    DoPost();
                }
            }
        }

        private void trList_KeyUp(object sender, KeyEventArgs e)
        {
            
        }

        /// <summary>
        /// Left and Right first collapse the editor's selection to its start or end.
        /// </summary>
        private void trList_EditorKeyDown(object sender, KeyEventArgs e)
        {
            if (!e.Shift && !e.Alt && (e.KeyCode == Keys.Right))
            {
                UnselectToEndSelection();
            }

            if (!e.Shift && !e.Alt && (e.KeyCode == Keys.Left))
            {
                UnselectToStartSelection();
            }
            
        }

        /// <summary>
        /// Collapses the selection to its end; the Right-arrow helper below does the same.
        /// </summary>
        private void CursorToEndInSelectedText()
        {
            if (trList.ActiveEditor is DevExpress.XtraEditors.TextEdit)
            {
                DevExpress.XtraEditors.TextEdit te = (DevExpress.XtraEditors.TextEdit)trList.ActiveEditor;
                te.Select(te.SelectionStart + te.SelectionLength, 0);
            }
        }

        private void UnselectToEndSelection()
        {
            if (trList.ActiveEditor is DevExpress.XtraEditors.TextEdit)
            {
                DevExpress.XtraEditors.TextEdit te = (DevExpress.XtraEditors.TextEdit)trList.ActiveEditor;
                te.Select(te.SelectionStart + te.SelectionLength, 0);
            }
        }

        private void UnselectToStartSelection()
        {
            if (trList.ActiveEditor is DevExpress.XtraEditors.TextEdit)
            {
                DevExpress.XtraEditors.TextEdit te = (DevExpress.XtraEditors.TextEdit)trList.ActiveEditor;
                te.Select(te.SelectionStart, 0);
            }
        }

        /// <summary>
        /// Enter in the input box adds the keyword, like the Add button.
        /// </summary>
        private void edAdd_KeyDown(object sender, KeyEventArgs e)
        {
            if (!e.Shift && !e.Alt && (e.KeyCode == Keys.Enter))
            {
                DoAddAlarmWord(); 
            }
        }

        private void edAdd_TextChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Refuses any change that would make the text longer than 300 characters and keeps the
        /// previous text; this is the same limit the cell validator applies.
        /// </summary>
        private void edAdd_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (e.NewValue.ToString().Length > 300)
            {
                MessageBox.Show("The key word can contain 300 characters maximum.", "Attachment Alarm", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            }
        }

        private void trList_Validating(object sender, CancelEventArgs e)
        {
            
        }

    }
}
