/*
 * Creates one ExplorerHelper for each explorer Outlook reports as new and funnels every helper's
 * SelectionChange into its own SelectionChange event. Explorers that were open before construction
 * get a helper only if a caller passes them to DoNewExplorer. Dispose stops listening for new
 * explorers and disposes every helper.
 */
using System;
using System.Collections.Generic;

using Outlook = Microsoft.Office.Interop.Outlook;

namespace AddinExpress.AddIns.OutlookAlert
{
    /// <summary>
    /// Watches Outlook's explorers, one ExplorerHelper each, and passes on their selection changes.
    /// </summary>
    internal class ExplorersHelper : IDisposable
    {
        internal delegate void SelectionChangeEventHandler(ExplorerHelper ExplorerHlp);
        internal event SelectionChangeEventHandler SelectionChange;

        private Outlook.Explorers explorers;
        private readonly List<ExplorerHelper> helpers = new List<ExplorerHelper>();

        internal ExplorersHelper(Outlook.Explorers explorers)
        {
            this.explorers = explorers;
            // A null collection is accepted: then only explorers passed to DoNewExplorer by hand
            // are watched.
            if (explorers != null)
                explorers.NewExplorer += new Outlook.ExplorersEvents_NewExplorerEventHandler(DoNewExplorer);
        }

        internal void DoNewExplorer(Outlook.Explorer explorer)
        {
            ExplorerHelper helper = new ExplorerHelper(explorer);
            helper.SelectionChange += new SelectionChangeEventHandler(OnSelectionChange);
            helpers.Add(helper);
        }

        private void OnSelectionChange(ExplorerHelper ExplorerHlp)
        {
            if (SelectionChange != null)
                SelectionChange(ExplorerHlp);
        }

        public void Dispose()
        {
            if (explorers != null)
                explorers.NewExplorer -= new Outlook.ExplorersEvents_NewExplorerEventHandler(DoNewExplorer);
            // Nulled, and the helpers cleared below, so a second Dispose neither unsubscribes
            // again nor disposes a helper twice.
            explorers = null;
            foreach (ExplorerHelper helper in helpers)
                helper.Dispose();
            helpers.Clear();
        }
    }
}
