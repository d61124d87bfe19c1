namespace AddinExpress.AddIns.OutlookAlert
{
    partial class frmSettings
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSettings));
            this.ucOptionsTemplate = new AddinExpress.AddIns.Templates.DialogTemplate();
            this.trList = new DevExpress.XtraTreeList.TreeList();
            this.expressionColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.edEnable = new DevExpress.XtraEditors.CheckEdit();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.laAdd = new DevExpress.XtraEditors.LabelControl();
            this.edAdd = new DevExpress.XtraEditors.TextEdit();
            this.barManager = new DevExpress.XtraBars.BarManager();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.cbtnEdit = new DevExpress.XtraBars.BarButtonItem();
            this.cbtnDelete = new DevExpress.XtraBars.BarButtonItem();
            this.cbtnDisable = new DevExpress.XtraBars.BarButtonItem();
            this.cbtnEnable = new DevExpress.XtraBars.BarButtonItem();
            this.ppmTree = new DevExpress.XtraBars.PopupMenu();
            this.ucOptionsTemplate.InnerPanel.SuspendLayout();
            this.ucOptionsTemplate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edEnable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edAdd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ppmTree)).BeginInit();
            this.SuspendLayout();
            // 
            // ucOptionsTemplate
            // 
            this.ucOptionsTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucOptionsTemplate.EnableOkButton = true;
            // 
            // ucOptionsTemplate.Panel
            // 
            this.ucOptionsTemplate.InnerPanel.Controls.Add(this.trList);
            this.ucOptionsTemplate.InnerPanel.Controls.Add(this.btnEdit);
            this.ucOptionsTemplate.InnerPanel.Controls.Add(this.edEnable);
            this.ucOptionsTemplate.InnerPanel.Controls.Add(this.btnDelete);
            this.ucOptionsTemplate.InnerPanel.Controls.Add(this.btnAdd);
            this.ucOptionsTemplate.InnerPanel.Controls.Add(this.laAdd);
            this.ucOptionsTemplate.InnerPanel.Controls.Add(this.edAdd);
            this.ucOptionsTemplate.InnerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucOptionsTemplate.InnerPanel.Location = new System.Drawing.Point(6, 6);
            this.ucOptionsTemplate.InnerPanel.Margin = new System.Windows.Forms.Padding(4);
            this.ucOptionsTemplate.InnerPanel.Name = "Panel";
            this.ucOptionsTemplate.InnerPanel.Size = new System.Drawing.Size(342, 433);
            this.ucOptionsTemplate.InnerPanel.TabIndex = 14;
            this.ucOptionsTemplate.Location = new System.Drawing.Point(0, 0);
            this.ucOptionsTemplate.Margin = new System.Windows.Forms.Padding(4);
            this.ucOptionsTemplate.MinimumSize = new System.Drawing.Size(250, 250);
            this.ucOptionsTemplate.Name = "ucOptionsTemplate";
            this.ucOptionsTemplate.ShowActivateButton = DevExpress.XtraBars.BarItemVisibility.Always;
            this.ucOptionsTemplate.ShowOptionsButton = DevExpress.XtraBars.BarItemVisibility.Never;
            this.ucOptionsTemplate.ShowSupportButton = DevExpress.XtraBars.BarItemVisibility.Always;
            this.ucOptionsTemplate.Size = new System.Drawing.Size(354, 471);
            this.ucOptionsTemplate.TabIndex = 0;
            this.ucOptionsTemplate.TextOkButton = "OK";
            this.ucOptionsTemplate.AdxOkClick += new AddinExpress.AddIns.Templates.DialogTemplate.ClickEventHandler(this.ucOptionsTemplate_AdxOkClick);
            this.ucOptionsTemplate.AdxCancelClick += new AddinExpress.AddIns.Templates.DialogTemplate.ClickEventHandler(this.ucOptionsTemplate_AdxCancelClick);
            this.ucOptionsTemplate.AdxAboutClick += new AddinExpress.AddIns.Templates.DialogTemplate.ClickEventHandler(this.ucOptionsTemplate_AdxAboutClick);
            this.ucOptionsTemplate.AdxHelpClick += new AddinExpress.AddIns.Templates.DialogTemplate.ClickEventHandler(this.ucOptionsTemplate_AdxHelpClick);
            this.ucOptionsTemplate.AdxSupportClick += new AddinExpress.AddIns.Templates.DialogTemplate.ClickEventHandler(this.ucOptionsTemplate_AdxSupportClick);
            this.ucOptionsTemplate.AdxActivateClick += new AddinExpress.AddIns.Templates.DialogTemplate.ClickEventHandler(this.ucOptionsTemplate_AdxActivateClick);
            this.ucOptionsTemplate.Load += new System.EventHandler(this.ucOptionsTemplate_Load);
            this.ucOptionsTemplate.SizeChanged += new System.EventHandler(this.ucOptionsTemplate_SizeChanged);
            // 
            // trList
            // 
            this.trList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trList.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(145)))), ((int)(((byte)(191)))));
            this.trList.Appearance.FocusedCell.ForeColor = System.Drawing.Color.White;
            this.trList.Appearance.FocusedCell.Options.UseBackColor = true;
            this.trList.Appearance.FocusedCell.Options.UseForeColor = true;
            this.trList.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(145)))), ((int)(((byte)(191)))));
            this.trList.Appearance.FocusedRow.Options.UseBackColor = true;
            this.trList.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(195)))), ((int)(((byte)(234)))));
            this.trList.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.trList.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.trList.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.trList.Appearance.HorzLine.BackColor = System.Drawing.Color.White;
            this.trList.Appearance.HorzLine.Options.UseBackColor = true;
            this.trList.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(195)))), ((int)(((byte)(234)))));
            this.trList.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.trList.Appearance.SelectedRow.Options.UseBackColor = true;
            this.trList.Appearance.SelectedRow.Options.UseForeColor = true;
            this.trList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.trList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.expressionColumn});
            this.trList.DragNodesMode = DevExpress.XtraTreeList.TreeListDragNodesMode.DragAndDropNodes;
            this.trList.Location = new System.Drawing.Point(10, 72);
            this.trList.Name = "trList";
            this.trList.BeginUnboundLoad();
            this.trList.AppendNode(new object[] {
            "see attachment"}, -1);
            this.trList.AppendNode(new object[] {
            "see files"}, -1);
            this.trList.EndUnboundLoad();
            this.trList.OptionsBehavior.AllowExpandOnDblClick = false;
            this.trList.OptionsBehavior.AutoChangeParent = false;
            this.trList.OptionsBehavior.CloseEditorOnLostFocus = false;
            this.trList.OptionsBehavior.ImmediateEditor = false;
            this.trList.OptionsBehavior.MoveOnEdit = false;
            this.trList.OptionsBehavior.ShowEditorOnMouseUp = true;
            this.trList.OptionsMenu.EnableColumnMenu = false;
            this.trList.OptionsMenu.EnableFooterMenu = false;
            this.trList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.trList.OptionsView.ShowCheckBoxes = true;
            this.trList.OptionsView.ShowColumns = false;
            this.trList.OptionsView.ShowHorzLines = false;
            this.trList.OptionsView.ShowIndicator = false;
            this.trList.OptionsView.ShowRoot = false;
            this.trList.OptionsView.ShowVertLines = false;
            this.trList.ParentFieldName = "";
            this.trList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
            this.trList.Size = new System.Drawing.Size(245, 309);
            this.trList.TabIndex = 2;
            this.trList.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.trList_AfterCheckNode);
            this.trList.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.trList_ValidatingEditor);
            this.trList.ShownEditor += new System.EventHandler(this.trList_ShownEditor);
            this.trList.HiddenEditor += new System.EventHandler(this.trList_HiddenEditor);
            this.trList.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.trList_ShowingEditor);
            this.trList.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.trList_EditorKeyDown);
            this.trList.TextChanged += new System.EventHandler(this.trList_TextChanged);
            this.trList.Click += new System.EventHandler(this.trList_Click);
            this.trList.DoubleClick += new System.EventHandler(this.trList_DoubleClick);
            this.trList.Enter += new System.EventHandler(this.trList_Enter);
            this.trList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trList_KeyDown);
            this.trList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trList_KeyUp);
            this.trList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trList_MouseUp);
            this.trList.Validating += new System.ComponentModel.CancelEventHandler(this.trList_Validating);
            // 
            // expressionColumn
            // 
            this.expressionColumn.Caption = "treeListColumn1";
            this.expressionColumn.ColumnEdit = this.repositoryItemTextEdit1;
            this.expressionColumn.FieldName = "ID";
            this.expressionColumn.Name = "expressionColumn";
            this.expressionColumn.OptionsColumn.AllowMove = false;
            this.expressionColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.expressionColumn.OptionsColumn.AllowSort = false;
            this.expressionColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.expressionColumn.Visible = true;
            this.expressionColumn.VisibleIndex = 0;
            this.expressionColumn.Width = 88;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AllowFocused = false;
            this.repositoryItemTextEdit1.Appearance.BackColor = System.Drawing.Color.White;
            this.repositoryItemTextEdit1.Appearance.ForeColor = System.Drawing.Color.Black;
            this.repositoryItemTextEdit1.Appearance.Options.UseBackColor = true;
            this.repositoryItemTextEdit1.Appearance.Options.UseForeColor = true;
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.HideSelection = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit.Location = new System.Drawing.Point(261, 329);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 3;
            this.btnEdit.Text = "Edit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // edEnable
            // 
            this.edEnable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.edEnable.AutoSizeInLayoutControl = true;
            this.edEnable.Location = new System.Drawing.Point(10, 398);
            this.edEnable.Name = "edEnable";
            this.edEnable.Properties.Caption = "&Enable alarm ";
            this.edEnable.Size = new System.Drawing.Size(237, 19);
            this.edEnable.TabIndex = 5;
            this.edEnable.CheckedChanged += new System.EventHandler(this.edEnable_CheckedChanged);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Location = new System.Drawing.Point(261, 358);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 4;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Location = new System.Drawing.Point(261, 33);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // laAdd
            // 
            this.laAdd.Location = new System.Drawing.Point(10, 15);
            this.laAdd.Name = "laAdd";
            this.laAdd.Size = new System.Drawing.Size(219, 13);
            this.laAdd.TabIndex = 0;
            this.laAdd.Text = "Сh&eck message for the following key word(s):";
            // 
            // edAdd
            // 
            this.edAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edAdd.Location = new System.Drawing.Point(10, 34);
            this.edAdd.Name = "edAdd";
            this.edAdd.Size = new System.Drawing.Size(245, 20);
            this.edAdd.TabIndex = 0;
            this.edAdd.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.edAdd_EditValueChanging);
            this.edAdd.TextChanged += new System.EventHandler(this.edAdd_TextChanged);
            this.edAdd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edAdd_KeyDown);
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this.trList;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.cbtnEdit,
            this.cbtnDelete,
            this.cbtnDisable,
            this.cbtnEnable});
            this.barManager.MaxItemId = 4;
            // 
            // cbtnEdit
            // 
            this.cbtnEdit.Caption = "&Edit";
            this.cbtnEdit.Glyph = global::AddinExpress.AddIns.OutlookAlert.Properties.Resources.edit;
            this.cbtnEdit.Id = 0;
            this.cbtnEdit.Name = "cbtnEdit";
            this.cbtnEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.cbtnEdit_ItemClick);
            // 
            // cbtnDelete
            // 
            this.cbtnDelete.Caption = "&Delete";
            this.cbtnDelete.Glyph = global::AddinExpress.AddIns.OutlookAlert.Properties.Resources.delete;
            this.cbtnDelete.Id = 1;
            this.cbtnDelete.Name = "cbtnDelete";
            this.cbtnDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.cbtnDelete_ItemClick);
            // 
            // cbtnDisable
            // 
            this.cbtnDisable.Caption = "Dis&able";
            this.cbtnDisable.Glyph = global::AddinExpress.AddIns.OutlookAlert.Properties.Resources.disable;
            this.cbtnDisable.Id = 2;
            this.cbtnDisable.Name = "cbtnDisable";
            this.cbtnDisable.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.cbtnEnableDisable_ItemClick);
            // 
            // cbtnEnable
            // 
            this.cbtnEnable.Caption = "E&nable";
            this.cbtnEnable.Glyph = global::AddinExpress.AddIns.OutlookAlert.Properties.Resources.enable;
            this.cbtnEnable.Id = 3;
            this.cbtnEnable.Name = "cbtnEnable";
            this.cbtnEnable.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.cbtnEnableDisable_ItemClick);
            // 
            // ppmTree
            // 
            this.ppmTree.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.cbtnEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.cbtnDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.cbtnDisable),
            new DevExpress.XtraBars.LinkPersistInfo(this.cbtnEnable)});
            this.ppmTree.Manager = this.barManager;
            this.ppmTree.Name = "ppmTree";
            // 
            // frmSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 471);
            this.Controls.Add(this.ucOptionsTemplate);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 300);
            this.Name = "frmSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Attachment Alarm for Outlook";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSettings_FormClosing);
            this.ucOptionsTemplate.InnerPanel.ResumeLayout(false);
            this.ucOptionsTemplate.InnerPanel.PerformLayout();
            this.ucOptionsTemplate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edEnable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edAdd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ppmTree)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
