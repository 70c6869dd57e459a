// Stand-in for the DevExpress WinForms suite (editors: form, label, panel, button, list box,
// split container, repository items), not the real thing: written from the program's calls and
// built on the plain Windows Forms controls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Only two values here; the suite's enum also has Horizontal, under which a label widens to
    /// fit its text.
    /// </summary>
    public enum LabelAutoSizeMode
    {
        None,
        Vertical
    }

    public enum HighlightStyle
    {
        Default,
        Skinned
    }

    public enum SplitCollapsePanel
    {
        None,
        Panel1,
        Panel2
    }

    public class XtraForm : Form
    {
    }

    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles borderStyle;

        public PanelControl()
        {
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        /// <summary>
        /// This method is empty here, so properties set between BeginInit and EndInit take effect
        /// at once. The suite's controls hold back layout until EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>
    /// A label whose height follows its wrapped text when AutoSizeMode is Vertical, and which
    /// draws a line along its foot when LineVisible is set.
    /// </summary>
    public class LabelControl : Label
    {
        private LabelAutoSizeMode autoSizeMode;
        private bool lineVisible;

        public LabelControl()
        {
            Appearance = new AppearanceObject(this);
        }

        public AppearanceObject Appearance { get; }

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set
            {
                autoSizeMode = value;
                FitHeight();
            }
        }

        public bool LineVisible
        {
            get { return lineVisible; }
            set
            {
                lineVisible = value;
                Invalidate();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            FitHeight();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            FitHeight();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            FitHeight();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (lineVisible)
                e.Graphics.DrawLine(SystemPens.ControlDark, Padding.Left, Height - 1, Width - Padding.Right, Height - 1);
        }

        private void FitHeight()
        {
            if (autoSizeMode != LabelAutoSizeMode.Vertical)
                return;
            Size textSize = TextRenderer.MeasureText(Text, Font, new Size(Math.Max(1, Width - Padding.Horizontal), int.MaxValue), TextFormatFlags.WordBreak);
            Height = textSize.Height + Padding.Vertical;
        }
    }

    /// <summary>
    /// A list box; SortOrder Ascending keeps its items sorted.
    /// </summary>
    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public ListBoxControl()
        {
            Appearance = new AppearanceObject(this);
        }

        public AppearanceObject Appearance { get; }
        /// <summary>
        /// This is stored and never read in this stub. In the suite it chooses how the item under
        /// the mouse is drawn.
        /// </summary>
        public HighlightStyle HighlightedItemStyle { get; set; }

        public SortOrder SortOrder
        {
            get { return Sorted ? SortOrder.Ascending : SortOrder.None; }
            // Descending leaves the list unsorted here, while the suite's list sorts it in reverse
            // order.
            set { Sorted = value == SortOrder.Ascending; }
        }

        /// <summary>
        /// Mono's list raises the event when a sorted add moves the items around the selected one,
        /// first with no selection and then with the same item; the suite's list raises it only
        /// when another item is selected.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (SelectedIndex < 0 || Equals(SelectedItem, lastSelected))
            {
                return;
            }
            lastSelected = SelectedItem;
            base.OnSelectedIndexChanged(e);
        }

        private object lastSelected;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>
    /// Two panels and a splitter between them: side by side when Horizontal, else stacked.
    /// SplitterPosition is the size of Panel1, which keeps it when the control resizes.
    /// </summary>
    public class SplitContainerControl : Control, ISupportInitialize
    {
        private readonly Splitter splitter = new Splitter();
        private bool horizontal;

        public SplitContainerControl()
        {
            Panel1 = new SplitGroupPanel(splitter, true);
            Panel2 = new SplitGroupPanel(splitter, false);
            Panel2.Dock = DockStyle.Fill;
            Controls.AddRange(new Control[] { Panel2, splitter, Panel1 });
            Horizontal = true;
        }

        public SplitGroupPanel Panel1 { get; }
        public SplitGroupPanel Panel2 { get; }
        /// <summary>
        /// This is kept but unused, so no collapse button appears on the splitter as it does in the
        /// suite's control.
        /// </summary>
        public SplitCollapsePanel CollapsePanel { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject(null);

        public bool Horizontal
        {
            get { return horizontal; }
            set
            {
                horizontal = value;
                Panel1.Dock = splitter.Dock = value ? DockStyle.Left : DockStyle.Top;
                splitter.Size = new Size(5, 5);
            }
        }

        public int SplitterPosition
        {
            get { return horizontal ? Panel1.Width : Panel1.Height; }
            set
            {
                if (horizontal)
                    Panel1.Width = value;
                else
                    Panel1.Height = value;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class SplitGroupPanel : Panel
    {
        private readonly Splitter splitter;
        private readonly bool first;

        internal SplitGroupPanel(Splitter splitter, bool first)
        {
            this.splitter = splitter;
            this.first = first;
        }

        public int MinSize
        {
            get { return first ? splitter.MinSize : splitter.MinExtra; }
            set
            {
                if (first)
                    splitter.MinSize = value;
                else
                    splitter.MinExtra = value;
            }
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// Only two values here; the suite's enum also has Simple, Flat, Style3D and other styles.
    /// PanelControl gives every value except NoBorder a single line.
    /// </summary>
    public enum BorderStyles
    {
        Default,
        NoBorder
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        internal event EventHandler Changed;

        public string Name { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal virtual ToolStripItem CreateView()
        {
            return new ToolStripTextBox();
        }

        internal virtual void UpdateView(ToolStripItem view)
        {
        }

        protected void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        /// <summary>
        /// This is stored and never read here, whereas the suite's editor fits its height to the
        /// font when it is true.
        /// </summary>
        public bool AutoHeight { get; set; }
    }

    /// <summary>
    /// A progress bar whose marquee runs while Stopped is false.
    /// </summary>
    public class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
        private bool stopped;

        public int MarqueeAnimationSpeed { get; set; } = 100;

        public bool Stopped
        {
            get { return stopped; }
            set
            {
                stopped = value;
                OnChanged();
            }
        }

        internal override ToolStripItem CreateView()
        {
            return new ToolStripProgressBar();
        }

        internal override void UpdateView(ToolStripItem view)
        {
            ToolStripProgressBar bar = (ToolStripProgressBar)view;
            bar.MarqueeAnimationSpeed = MarqueeAnimationSpeed;
            bar.Style = stopped ? ProgressBarStyle.Continuous : ProgressBarStyle.Marquee;
        }
    }
}
