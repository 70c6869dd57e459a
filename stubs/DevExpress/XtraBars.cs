// Stand-in for the DevExpress WinForms suite (bars: menu, tool bar and status bar), not the real
// thing: written from the program's calls. At EndInit the BarManager turns its bars into a
// MenuStrip (MainMenu), ToolStrips and a StatusStrip (StatusBar) inside the form's dock
// controls; items follow Caption, Enabled and Visibility live and raise ItemClick.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility
    {
        Always,
        Never
    }

    public enum BarItemLinkAlignment
    {
        Default,
        Right
    }

    public enum BarDockStyle
    {
        None,
        Top,
        Bottom
    }

    public enum BarCanDockStyle
    {
        None,
        Bottom
    }

    public enum BarStaticItemSize
    {
        None,
        Spring
    }

    public enum BarLinkUserDefines
    {
        None,
        PaintStyle
    }

    public enum BarItemPaintStyle
    {
        Standard,
        CaptionGlyph
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            Item = item;
            Link = link;
        }

        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }

    public class BarManager : Component, ISupportInitialize
    {
        public BarManager(IContainer container)
        {
            container.Add(this);
        }

        public List<Bar> Bars { get; } = new List<Bar>();
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public List<BarItem> Items { get; } = new List<BarItem>();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public Control Form { get; set; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public int MaxItemId { get; set; }

        public void BeginInit()
        {
        }

        // Each bar becomes a strip in the dock control on its side, the first row on top.
        public void EndInit()
        {
            // DevExpress draws its bars itself. Only this stub turns them into WinForms MenuStrip,
            // StatusStrip and ToolStrip controls, and it does so once, at EndInit.
            foreach (Bar bar in Bars.OrderBy(b => b.DockRow))
            {
                foreach (LinkPersistInfo info in bar.LinksPersistInfo)
                    bar.ItemLinks.Add(new BarItemLink(info.Item, info.BeginGroup));
                ToolStrip strip = bar == MainMenu ? new MenuStrip() : bar == StatusBar ? new StatusStrip() : new ToolStrip();
                strip.Dock = bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : DockStyle.Top;
                strip.GripStyle = bar.OptionsBar.DrawDragBorder ? ToolStripGripStyle.Visible : ToolStripGripStyle.Hidden;
                strip.Text = bar.Text;
                Control dock = DockControls.Find(d => d.Dock == strip.Dock) ?? Form;
                dock.Controls.Add(strip);
                dock.Controls.SetChildIndex(strip, 0);
                bar.Strip = strip;
            }
        }
    }

    /// <summary>
    /// Where the bars on one side of the form go; it takes the height of the strips in it.
    /// </summary>
    public class BarDockControl : Control
    {
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (Controls.Count > 0)
                Height = Controls.Cast<Control>().Sum(c => c.Height);
        }
    }

    /// <summary>
    /// Only DrawDragBorder has any effect in this stub. DevExpress acts on the other options as
    /// well, such as DisableClose, MultiLine and UseWholeRow.
    /// </summary>
    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; } = true;
        public bool AllowRename { get; set; }
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool DrawDragBorder { get; set; } = true;
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
    }

    public class Bar
    {
        private ToolStrip strip;

        public Bar()
        {
            ItemLinks = new BarItemLinkCollection(this);
        }

        public string BarName { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// DockCol, CanDockStyle and BarName are stored but unused here; only DockRow and DockStyle
        /// place a bar.
        /// </summary>
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; }
        public BarOptions OptionsBar { get; } = new BarOptions();
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
        public BarItemLinkCollection ItemLinks { get; }

        internal ToolStrip Strip
        {
            get { return strip; }
            set
            {
                strip = value;
                Fill();
            }
        }

        // Rebuilds the strip from ItemLinks; runs again whenever the links change.
        internal void Fill()
        {
            if (strip == null)
                return;
            foreach (ToolStripItem view in strip.Items)
                ((BarItemLink)view.Tag).Item.Views.Remove(view);
            strip.Items.Clear();
            foreach (BarItemLink link in ItemLinks)
                link.AddViews(strip.Items, strip);
            // Mono's ToolStrip keeps its height for taller items (large glyphs), so it is set here.
            int height = strip.Items.Cast<ToolStripItem>().Select(i => i.GetPreferredSize(Size.Empty).Height + i.Margin.Vertical).DefaultIfEmpty().Max() + strip.Padding.Vertical;
            if (height > strip.Height)
            {
                strip.AutoSize = false;
                strip.Height = height;
            }
        }
    }

    public class BarItemLinkCollection : Collection<BarItemLink>
    {
        private readonly Bar bar;

        internal BarItemLinkCollection(Bar bar)
        {
            this.bar = bar;
        }

        public BarItemLink Insert(int index, BarItem item)
        {
            BarItemLink link = new BarItemLink(item, false);
            Insert(index, link);
            return link;
        }

        protected override void InsertItem(int index, BarItemLink item)
        {
            base.InsertItem(index, item);
            bar.Fill();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            bar.Fill();
        }
    }

    public class BarItemLink
    {
        internal BarItemLink(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        public BarItem Item { get; }
        public bool BeginGroup { get; }

        // Adds the item's view to a strip or drop-down, after a separator when the link begins
        // a group.
        internal void AddViews(ToolStripItemCollection items, ToolStrip owner)
        {
            if (BeginGroup && items.Count > 0)
                Add(items, new ToolStripSeparator());
            ToolStripItem view = Item.CreateView(owner);
            view.Click += (sender, e) => Item.OnItemClick(this);
            Add(items, view);
        }

        private void Add(ToolStripItemCollection items, ToolStripItem view)
        {
            view.Tag = this;
            view.Alignment = Item.Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
            Item.Views.Add(view);
            Item.UpdateView(view);
            items.Add(view);
        }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item)
            : this(item, false)
        {
        }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        /// <summary>
        /// These overloads drop the user-defined caption, visibility, enabled state, width, image
        /// and paint style in this stub. In DevExpress, these values override the item's own on
        /// that link.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, BarItemPaintStyle paintStyle)
            : this(item, false)
        {
        }

        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string caption, bool beginGroup, bool visible, bool enabled, int width, object image, BarItemPaintStyle paintStyle)
            : this(item, beginGroup)
        {
        }

        public BarItem Item { get; }
        public bool BeginGroup { get; }
    }

    /// <summary>
    /// A command shown on a bar or menu. Its views (the strip items showing it) follow every
    /// change of Caption, Glyph, Enabled, Visibility and tips.
    /// </summary>
    public abstract class BarItem
    {
        internal readonly List<ToolStripItem> Views = new List<ToolStripItem>();
        private string caption;
        private Image glyph;
        private bool enabled = true;
        private BarItemVisibility visibility;
        private string hint;
        private SuperToolTip superTip;

        public event ItemClickEventHandler ItemClick;

        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// ImageIndex and Appearance are ignored in this stub. DevExpress takes the image from the
        /// manager's image list by ImageIndex.
        /// </summary>
        public int ImageIndex { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject(null);

        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value;
                Refresh();
            }
        }

        public Image Glyph
        {
            get { return glyph; }
            set
            {
                glyph = value;
                Refresh();
            }
        }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                Refresh();
            }
        }

        public BarItemVisibility Visibility
        {
            get { return visibility; }
            set
            {
                visibility = value;
                Refresh();
            }
        }

        public string Hint
        {
            get { return hint; }
            set
            {
                hint = value;
                Refresh();
            }
        }

        public SuperToolTip SuperTip
        {
            get { return superTip; }
            set
            {
                superTip = value;
                Refresh();
            }
        }

        internal virtual Image ViewImage
        {
            get { return glyph; }
        }

        internal abstract ToolStripItem CreateView(ToolStrip owner);

        // A separator only follows its item's visibility.
        internal virtual void UpdateView(ToolStripItem view)
        {
            view.Available = visibility == BarItemVisibility.Always;
            if (view is ToolStripSeparator)
                return;
            view.Enabled = enabled;
            view.Text = caption;
            view.Image = ViewImage;
            view.ToolTipText = superTip != null ? superTip.ToString() : hint;
        }

        internal void OnItemClick(BarItemLink link)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));
        }

        protected void Refresh()
        {
            foreach (ToolStripItem view in Views)
                UpdateView(view);
        }

        protected static bool InMenu(ToolStrip owner)
        {
            return owner is MenuStrip || owner is ToolStripDropDown;
        }
    }

    public class BarButtonItem : BarItem
    {
        public bool AllowAllUp { get; set; }

        internal override ToolStripItem CreateView(ToolStrip owner)
        {
            if (InMenu(owner))
                return new ToolStripMenuItem();
            return new ToolStripButton();
        }
    }

    /// <summary>
    /// A tool bar button with its large glyph above the caption.
    /// </summary>
    public class BarLargeButtonItem : BarButtonItem
    {
        private Image largeGlyph;

        /// <summary>
        /// LargeImageIndex and MinSize have no effect here, unlike DevExpress.
        /// </summary>
        public int LargeImageIndex { get; set; }
        public Size MinSize { get; set; }

        public Image LargeGlyph
        {
            get { return largeGlyph; }
            set
            {
                largeGlyph = value;
                Refresh();
            }
        }

        internal override Image ViewImage
        {
            get { return largeGlyph ?? Glyph; }
        }

        internal override ToolStripItem CreateView(ToolStrip owner)
        {
            ToolStripItem view = base.CreateView(owner);
            if (view is ToolStripButton)
            {
                view.TextImageRelation = TextImageRelation.ImageAboveText;
                view.ImageScaling = ToolStripItemImageScaling.None;
            }
            return view;
        }
    }

    public class BarSubItem : BarItem
    {
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();

        internal override ToolStripItem CreateView(ToolStrip owner)
        {
            ToolStripMenuItem menu = new ToolStripMenuItem();
            foreach (LinkPersistInfo info in LinksPersistInfo)
                new BarItemLink(info.Item, info.BeginGroup).AddViews(menu.DropDownItems, menu.DropDown);
            return menu;
        }
    }

    /// <summary>
    /// A caption on a bar; in the status bar Spring lets it take the free width.
    /// </summary>
    public class BarStaticItem : BarItem
    {
        public BarStaticItemSize AutoSize { get; set; }
        /// <summary>
        /// Border and Width do not affect the label in this stub.
        /// </summary>
        public BorderStyles Border { get; set; }
        public StringAlignment TextAlignment { get; set; }
        public int Width { get; set; }

        internal override ToolStripItem CreateView(ToolStrip owner)
        {
            if (!(owner is StatusStrip))
                return new ToolStripLabel();
            ToolStripStatusLabel label = new ToolStripStatusLabel();
            label.Spring = AutoSize == BarStaticItemSize.Spring;
            label.TextAlign = TextAlignment == StringAlignment.Near ? ContentAlignment.MiddleLeft : TextAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter;
            return label;
        }
    }

    /// <summary>
    /// An editor on a bar, shown as its repository item says.
    /// </summary>
    public class BarEditItem : BarItem
    {
        private RepositoryItem edit;

        public int Width { get; set; }

        public RepositoryItem Edit
        {
            get { return edit; }
            set
            {
                edit = value;
                edit.Changed += (sender, e) => Refresh();
                Refresh();
            }
        }

        internal override ToolStripItem CreateView(ToolStrip owner)
        {
            ToolStripItem view = edit.CreateView();
            view.AutoSize = false;
            view.Width = Width;
            return view;
        }

        internal override void UpdateView(ToolStripItem view)
        {
            base.UpdateView(view);
            edit.UpdateView(view);
        }
    }
}
