// Stand-in for the DevExpress bars (DevExpress.XtraBars): bar items and a popup menu, small working parts built on
// Windows Forms (the popup is a ContextMenuStrip).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; private set; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItem : Component
    {
        public string Caption { get; set; }
        public Image Glyph { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public BarItemVisibility Visibility { get; set; }
        public event ItemClickEventHandler ItemClick;
        internal void OnClick() { ItemClick?.Invoke(this, new ItemClickEventArgs(this)); }
    }

    public class BarButtonItem : BarItem { }

    public class BarDockControl : Control
    {
        /// <summary>
        /// An empty, zero-size control that cannot take focus; in DevExpress a BarDockControl is
        /// the area where the BarManager docks its bars, but here nothing is docked in it.
        /// </summary>
        public BarDockControl() { Size = Size.Empty; TabStop = false; SetStyle(ControlStyles.Selectable, false); }
    }

    public class BarManager : Component, ISupportInitialize
    {
        public List<BarItem> Items { get; } = new List<BarItem>();
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public Control Form { get; set; }
        public int MaxItemId { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        public BarItem Item { get; private set; }
    }

    public class PopupMenu : Component, ISupportInitialize
    {
        ContextMenuStrip menu;
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
        public BarManager Manager { get; set; }
        public string Name { get; set; }
        public void BeginInit() { }
        public void EndInit() { }

        // Shows the items whose Visibility is Always; a click raises the item's ItemClick once the menu is closed.
        public void ShowPopup(Point screenPoint)
        {
            menu?.Dispose();
            menu = new ContextMenuStrip();
            foreach (var l in LinksPersistInfo)
            {
                var it = l.Item;
                if (it.Visibility == BarItemVisibility.Always) menu.Items.Add(it.Caption, it.Glyph, (s, e) =>
                {
                    it.OnClick();
                    if (Manager?.Form != null) XtraEditors.TextEdit.Keep(true, Manager.Form);
                });
            }
            menu.Show(screenPoint);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) menu?.Dispose();
            base.Dispose(disposing);
        }
    }
}
