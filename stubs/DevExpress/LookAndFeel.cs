// Stand-in for the DevExpress look-and-feel and skins (DevExpress.LookAndFeel, .Skins, .UserSkins): plain Windows
// Forms has no skins, so these only keep what they are given.
using System.ComponentModel;
using System.Reflection;

namespace DevExpress.LookAndFeel
{
    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel(IContainer container) { container?.Add(this); }
    }

    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public string SkinName { get; private set; }
        public void SetSkinStyle(string skinName) { SkinName = skinName; }
    }
}

namespace DevExpress.Skins
{
    public class SkinManager
    {
        public static SkinManager Default { get; } = new SkinManager();
        public void RegisterAssembly(Assembly assembly) { }
    }
}

namespace DevExpress.UserSkins
{
    // The add-in's custom skin: a blank placeholder.
    public class IxnenexSP { }
}
