/*
 * Keeps Reply, ReplyAll and Forward handlers on just the mail items selected now in one Outlook
 * explorer, and sets AddinModule's static reply or forward flag when one of them fires. The
 * constructor subscribes to the explorer's SelectionChange and hooks the current selection; each
 * later change re-syncs the hooked set first and then raises this class's SelectionChange, which
 * ExplorersHelper passes on. Dispose removes the explorer handler and the handlers of every item
 * still hooked.
 */
using System;
using System.Collections.Generic;

using Outlook = Microsoft.Office.Interop.Outlook;

namespace AddinExpress.AddIns.OutlookAlert
{
    /// <summary>
    /// Hooks the Reply, ReplyAll and Forward events of the mail items selected in one explorer,
    /// so that AddinModule knows the next inspector opens a reply or a forward.
    /// </summary>
    internal class ExplorerHelper : IDisposable
    {
        internal event ExplorersHelper.SelectionChangeEventHandler SelectionChange;

        private readonly Outlook.Explorer explorer;
        /// <summary>
        /// The items hooked now, kept so each can be unhooked once it leaves the selection or on
        /// Dispose.
        /// </summary>
        private readonly List<Outlook.ItemEvents_10_Event> items = new List<Outlook.ItemEvents_10_Event>();

        internal ExplorerHelper(Outlook.Explorer explorer)
        {
            this.explorer = explorer;
            explorer.SelectionChange += new Outlook.ExplorerEvents_10_SelectionChangeEventHandler(OnSelectionChange);
            // Hooks what is already selected, since SelectionChange only reports later changes.
            HookSelection();
        }

        private void OnSelectionChange()
        {
            // Re-syncs before raising the event, so a listener runs with the hooks already
            // matching the new selection.
            HookSelection();
            if (SelectionChange != null)
                SelectionChange(this);
        }

        private void HookSelection()
        {
            List<Outlook.ItemEvents_10_Event> selected = new List<Outlook.ItemEvents_10_Event>();
            // Outlook collections start at 1, so i runs from 1 to Count inclusive; items that are
            // not MailItem, such as meeting requests, give null from the as cast and are skipped.
            for (int i = 1; i <= explorer.Selection.Count; i++)
            {
                Outlook.MailItem item = explorer.Selection[i] as Outlook.MailItem;
                if (item != null)
                    selected.Add(item);
            }
            // Walks a copy because Unhook removes from items, and changing a List while
            // enumerating it throws.
            foreach (Outlook.ItemEvents_10_Event item in items.ToArray())
                if (!selected.Contains(item))
                    Unhook(item);
            foreach (Outlook.ItemEvents_10_Event item in selected)
            {
                // Already hooked items are skipped so each item gets its handlers only once.
                if (items.Contains(item))
                    continue;
                item.Reply += new Outlook.ItemEvents_10_ReplyEventHandler(OnReply);
                // ReplyAll shares OnReply, so a reply and a reply-all set the same flag.
                item.ReplyAll += new Outlook.ItemEvents_10_ReplyAllEventHandler(OnReply);
                item.Forward += new Outlook.ItemEvents_10_ForwardEventHandler(OnForward);
                items.Add(item);
            }
        }

        private void Unhook(Outlook.ItemEvents_10_Event item)
        {
            // A new delegate instance still removes the earlier one, since delegates compare equal
            // by target and method.
            item.Reply -= new Outlook.ItemEvents_10_ReplyEventHandler(OnReply);
            item.ReplyAll -= new Outlook.ItemEvents_10_ReplyAllEventHandler(OnReply);
            item.Forward -= new Outlook.ItemEvents_10_ForwardEventHandler(OnForward);
            items.Remove(item);
        }

        private void OnReply(object Response, ref bool Cancel)
        {
            // Only sets the flag and leaves Cancel alone, so the reply itself goes ahead.
            AddinModule.isRunReplyEvent = true;
        }

        private void OnForward(object Forward, ref bool Cancel)
        {
            AddinModule.isRunForwardEvent = true;
        }

        public void Dispose()
        {
            explorer.SelectionChange -= new Outlook.ExplorerEvents_10_SelectionChangeEventHandler(OnSelectionChange);
            foreach (Outlook.ItemEvents_10_Event item in items.ToArray())
                Unhook(item);
        }
    }
}
