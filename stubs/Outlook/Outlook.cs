// Stand-in for Outlook's object model (Microsoft.Office.Interop.Outlook): the objects the host program creates and
// drives (Application, explorers, inspectors, mail items) and the events they carry to the add-in.
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType { olMailItem = 0 }
    public enum OlUserPropertyType { olText = 1, olKeywords = 11 }

    public delegate void ApplicationEvents_11_ItemSendEventHandler(object Item, ref bool Cancel);
    public delegate void ExplorersEvents_NewExplorerEventHandler(Explorer Explorer);
    public delegate void ExplorerEvents_10_SelectionChangeEventHandler();
    public delegate void InspectorsEvents_NewInspectorEventHandler(Inspector Inspector);
    public delegate void ItemEvents_10_ReplyEventHandler(object Response, ref bool Cancel);
    public delegate void ItemEvents_10_ReplyAllEventHandler(object Response, ref bool Cancel);
    public delegate void ItemEvents_10_ForwardEventHandler(object Forward, ref bool Cancel);

    public interface _Application
    {
        string Version { get; }
        string Name { get; }
        Explorers Explorers { get; }
        Inspectors Inspectors { get; }
        Core.LanguageSettings LanguageSettings { get; }
        Explorer ActiveExplorer();
        object CreateItem(OlItemType ItemType);
        event ApplicationEvents_11_ItemSendEventHandler ItemSend;
    }

    public class Application : _Application
    {
        public Application(string version) { Version = version; }
        public string Version { get; set; }
        public string Name { get { return "Outlook"; } }
        public Explorers Explorers { get; } = new Explorers();
        public Inspectors Inspectors { get; } = new Inspectors();
        public Core.LanguageSettings LanguageSettings { get; } = new Core.LanguageSettings();
        /// <summary>
        /// Always gives the first explorer opened, or null when there is none; Outlook instead
        /// gives the topmost explorer the user is working in.
        /// </summary>
        public Explorer ActiveExplorer() { return Explorers.Count > 0 ? Explorers[1] : null; }
        public object CreateItem(OlItemType ItemType)
        {
            // Any item type other than mail throws here, whereas Outlook's CreateItem also creates
            // appointments, contacts, tasks and other items.
            if (ItemType != OlItemType.olMailItem) throw new ArgumentException("Only mail items are supported.", "ItemType");
            return new MailItem(this);
        }
        public event ApplicationEvents_11_ItemSendEventHandler ItemSend;
        internal bool RaiseItemSend(object item)
        {
            bool cancel = false;
            ItemSend?.Invoke(item, ref cancel);
            return cancel;
        }
    }

    public class Explorers
    {
        readonly List<Explorer> list = new List<Explorer>();
        public int Count { get { return list.Count; } }
        public Explorer this[int index] { get { return list[index - 1]; } }
        public event ExplorersEvents_NewExplorerEventHandler NewExplorer;
        // Host side: opens a new explorer window.
        public Explorer Add()
        {
            var e = new Explorer();
            list.Add(e);
            NewExplorer?.Invoke(e);
            return e;
        }
    }

    public class Explorer
    {
        public Selection Selection { get; } = new Selection();
        public event ExplorerEvents_10_SelectionChangeEventHandler SelectionChange;
        public void AddToSelection(object item) { Selection.items.Add(item); SelectionChange?.Invoke(); }
    }

    public class Selection
    {
        internal readonly List<object> items = new List<object>();
        public int Count { get { return items.Count; } }
        public object this[int index] { get { return items[index - 1]; } }
    }

    public class Inspectors
    {
        public event InspectorsEvents_NewInspectorEventHandler NewInspector;
        internal void Open(Inspector i) { NewInspector?.Invoke(i); }
    }

    public class Inspector
    {
        internal Inspector(object item) { CurrentItem = item; }
        public object CurrentItem { get; private set; }
    }

    public interface ItemEvents_10_Event
    {
        event ItemEvents_10_ReplyEventHandler Reply;
        event ItemEvents_10_ReplyAllEventHandler ReplyAll;
        event ItemEvents_10_ForwardEventHandler Forward;
    }

    public class MailItem : ItemEvents_10_Event
    {
        const string PR_BODY = "http://schemas.microsoft.com/mapi/proptag/0x1000001F";
        readonly Application app;
        string subject = "", body = "";
        ItemEvents_10_ReplyEventHandler reply;
        ItemEvents_10_ReplyAllEventHandler replyAll;
        ItemEvents_10_ForwardEventHandler forward;

        internal MailItem(Application app) { this.app = app; }
        public string Subject { get { return subject; } set { subject = value ?? ""; Saved = false; } }
        public string Body
        {
            get { return body; }
            set { body = value ?? ""; PropertyAccessor.SetProperty(PR_BODY, body); Saved = false; }
        }
        public bool Saved { get; private set; }
        public bool Sent { get; private set; }
        public UserProperties UserProperties { get; } = new UserProperties();
        public Attachments Attachments { get; } = new Attachments();
        public PropertyAccessor PropertyAccessor { get; } = new PropertyAccessor();
        // The message's MAPI property store.
        public object MAPIOBJECT { get { return PropertyAccessor; } }

        public void Save() { Saved = true; }
        public void Send() { if (!app.RaiseItemSend(this)) Sent = true; }
        public void Display() { app.Inspectors.Open(new Inspector(this)); }

        event ItemEvents_10_ReplyEventHandler ItemEvents_10_Event.Reply { add { reply += value; } remove { reply -= value; } }
        event ItemEvents_10_ReplyAllEventHandler ItemEvents_10_Event.ReplyAll { add { replyAll += value; } remove { replyAll -= value; } }
        event ItemEvents_10_ForwardEventHandler ItemEvents_10_Event.Forward { add { forward += value; } remove { forward -= value; } }

        public MailItem Reply() { var r = Response("RE: "); bool c = false; reply?.Invoke(r, ref c); return c ? null : r; }
        public MailItem ReplyAll() { var r = Response("RE: "); bool c = false; replyAll?.Invoke(r, ref c); return c ? null : r; }
        public MailItem Forward()
        {
            var r = Response("FW: ");
            r.Attachments.list.AddRange(Attachments.list);
            bool c = false;
            forward?.Invoke(r, ref c);
            return c ? null : r;
        }

        MailItem Response(string prefix)
        {
            return new MailItem(app)
            {
                Subject = subject.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) ? subject : prefix + subject,
                Body = "\r\n\r\n-----Original Message-----\r\n" + body
            };
        }
    }

    public class UserProperties
    {
        readonly List<UserProperty> list = new List<UserProperty>();
        public UserProperty this[string name]
        {
            get { return list.Find(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }
        /// <summary>
        /// The Type argument is ignored here and an existing property of the same name is handed
        /// back; Outlook gives a new property the requested type.
        /// </summary>
        public UserProperty Add(string Name, OlUserPropertyType Type)
        {
            var p = this[Name];
            if (p == null) list.Add(p = new UserProperty { Name = Name });
            return p;
        }
    }

    public class UserProperty
    {
        public string Name { get; internal set; }
        public object Value { get; set; }
    }

    public class Attachments
    {
        internal readonly List<Attachment> list = new List<Attachment>();
        public int Count { get { return list.Count; } }
        public Attachment this[int index] { get { return list[index - 1]; } }
        /// <summary>
        /// Source is never opened: a path that does not exist still gives an attachment named after
        /// its file part, while Outlook copies the file and fails on a missing one.
        /// </summary>
        public Attachment Add(object Source)
        {
            var m = Source as MailItem;
            var a = new Attachment { FileName = m != null ? m.Subject + ".msg" : Path.GetFileName(Convert.ToString(Source)) };
            list.Add(a);
            return a;
        }
    }

    public class Attachment
    {
        public string FileName { get; internal set; }
        public PropertyAccessor PropertyAccessor { get; } = new PropertyAccessor();
    }

    // MAPI properties by schema name (e.g. "http://schemas.microsoft.com/mapi/proptag/0x7FFE000B", PR_ATTACHMENT_HIDDEN).
    public class PropertyAccessor
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// A schema name never set gives null here, while Outlook's GetProperty raises an error for
        /// a property the item does not have.
        /// </summary>
        public object GetProperty(string SchemaName) { object v; props.TryGetValue(SchemaName, out v); return v; }
        public void SetProperty(string SchemaName, object Value) { props[SchemaName] = Value; }
    }
}
