// Stand-in for the DevExpress WinForms suite (appearance, tool tips, skins and look-and-feel
// parts), not the real thing: written from the program's calls. Skins and look-and-feel only
// accept their calls; an appearance's font is applied to the control that owns it.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// Imitates DevExpress appearance, tool tip, skin and look-and-feel types with plain
    /// properties; setting an appearance's font also sets the font of the control that owns it.
    /// </summary>
    public enum WordWrap
    {
        Default,
        Wrap
    }

    public class AppearanceObject
    {
        private readonly Control owner;
        private Font font;

        internal AppearanceObject(Control owner)
        {
            this.owner = owner;
        }

        public Font Font
        {
            get { return font; }
            set
            {
                font = value;
                if (owner != null)
                    owner.Font = value;
            }
        }

        public Color BackColor { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseImage { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public WordWrap WordWrap { get; set; }
    }

    public class ToolTipItem
    {
        public string Text { get; set; }
        public int LeftIndent { get; set; }
    }

    public class ToolTipTitleItem : ToolTipItem
    {
    }

    public class SuperToolTip
    {
        public List<ToolTipItem> Items { get; } = new List<ToolTipItem>();

        // The tip's lines, shown as a plain tool tip.
        public override string ToString()
        {
            return string.Join("\n", Items.Select(i => i.Text));
        }
    }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public string SkinName { get; set; }
    }

    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel(IContainer container)
        {
            container.Add(this);
        }

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public static class LookAndFeelHelper
    {
        public static void ForceDefaultLookAndFeelChanged()
        {
        }
    }
}

namespace DevExpress.Skins
{
    public static class SkinManager
    {
        public static void EnableFormSkinsIfNotVista()
        {
        }
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        /// <summary>
        /// This stub registers nothing, unlike DevExpress, where this call adds the bonus skins so
        /// a skin name can select them.
        /// </summary>
        public static void Register()
        {
        }
    }
}
