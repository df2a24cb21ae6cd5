// Stands in for DockPanelSuite's VS2005 theme package (ThemeVS2005), which is not served here.
// It is the smallest working theme, written for this project: it sets every factory of the
// Extender, paints pane captions and tabs, and keeps the library's draggable splitters.
// Auto-hide and the drag indicators/outline are plain.

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    /// <summary>
    /// A minimal dock theme. The constructor points every factory of the Extender at one private
    /// Factory. That Factory builds plain subclasses of the library's panes, float windows, dock
    /// windows and pane splitters, plus this file's own controls for captions, tab strips,
    /// auto-hide strips and windows, the drop outline and the drop indicators. The painted controls
    /// share PaintStyles, TextFlags and IndicatorSize, and both indicator controls draw each box
    /// through PaintIndicator. Tab and auto-hide rectangles are not cached; they are recomputed
    /// from the measured tab texts on every hit test, bounds query and paint. The library's VS2005
    /// theme draws its indicators from images and puts buttons on its captions and document strips,
    /// whereas this one draws only boxes and text.
    /// </summary>
    public class VS2005Theme : ThemeBase
    {
        private const ControlStyles PaintStyles = ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
            | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw;

        private const TextFormatFlags TextFlags = TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix
            | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis;

        private const int IndicatorSize = 24;

        public VS2005Theme()
        {
            var factory = new Factory();
            Extender.DockPaneFactory = factory;
            Extender.FloatWindowFactory = factory;
            Extender.DockWindowFactory = factory;
            Extender.DockPaneCaptionFactory = factory;
            Extender.DockPaneStripFactory = factory;
            Extender.AutoHideStripFactory = factory;
            Extender.AutoHideWindowFactory = factory;
            Extender.DockIndicatorFactory = factory;
            Extender.DockOutlineFactory = factory;
            Extender.PaneIndicatorFactory = factory;
            Extender.PanelIndicatorFactory = factory;
            Extender.WindowSplitterControlFactory = factory;
            Extender.DockPaneSplitterControlFactory = factory;
        }

        private static int TextWidth(IDockContent content, Font font)
            => TextRenderer.MeasureText(content.DockHandler.TabText ?? string.Empty, font).Width;

        // Paints one drop target: a box with the docked part filled, highlighted while hovered.
        private static void PaintIndicator(Graphics g, Rectangle bounds, DockStyle dock, bool hot)
        {
            g.FillRectangle(SystemBrushes.Window, bounds);
            g.DrawRectangle(SystemPens.ControlDarkDark, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
            Rectangle part = Rectangle.Inflate(bounds, -4, -4);
            switch (dock)
            {
                case DockStyle.Left: part.Width /= 3; break;
                case DockStyle.Right: part.X += part.Width - part.Width / 3; part.Width /= 3; break;
                case DockStyle.Top: part.Height /= 3; break;
                case DockStyle.Bottom: part.Y += part.Height - part.Height / 3; part.Height /= 3; break;
            }
            g.FillRectangle(hot ? SystemBrushes.Highlight : SystemBrushes.ControlDark, part);
        }

        private sealed class Factory :
            DockPanelExtender.IDockPaneFactory, DockPanelExtender.IFloatWindowFactory,
            DockPanelExtender.IDockWindowFactory, DockPanelExtender.IDockPaneCaptionFactory,
            DockPanelExtender.IDockPaneStripFactory, DockPanelExtender.IAutoHideStripFactory,
            DockPanelExtender.IAutoHideWindowFactory, DockPanelExtender.IDockIndicatorFactory,
            DockPanelExtender.IDockOutlineFactory, DockPanelExtender.IPaneIndicatorFactory,
            DockPanelExtender.IPanelIndicatorFactory, DockPanelExtender.IWindowSplitterControlFactory,
            DockPanelExtender.IDockPaneSplitterControlFactory
        {
            public DockPane CreateDockPane(IDockContent content, DockState visibleState, bool show)
                => new ThemedPane(content, visibleState, show);
            public DockPane CreateDockPane(IDockContent content, FloatWindow floatWindow, bool show)
                => new ThemedPane(content, floatWindow, show);
            public DockPane CreateDockPane(IDockContent content, DockPane previousPane, DockAlignment alignment,
                double proportion, bool show) => new ThemedPane(content, previousPane, alignment, proportion, show);
            public DockPane CreateDockPane(IDockContent content, Rectangle floatWindowBounds, bool show)
                => new ThemedPane(content, floatWindowBounds, show);
            public FloatWindow CreateFloatWindow(DockPanel dockPanel, DockPane pane)
                => new ThemedFloatWindow(dockPanel, pane);
            public FloatWindow CreateFloatWindow(DockPanel dockPanel, DockPane pane, Rectangle bounds)
                => new ThemedFloatWindow(dockPanel, pane, bounds);
            public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState)
                => new ThemedDockWindow(dockPanel, dockState);
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) => new Caption(pane);
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) => new TabStrip(pane);
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) => new AutoHideStrip(panel);
            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) => new AutoHideWindow(panel);
            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler handler)
                => new DockPanel.DockDragHandler.DockIndicator(handler);
            public DockOutlineBase CreateDockOutline() => new Outline();
            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) => new PaneIndicator();
            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme)
                => new PanelIndicator(style);
            public SplitterBase CreateSplitterControl(ISplitterHost host) => new WindowSplitter(host);
            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane)
                => new DockPane.SplitterControlBase(pane);
        }

        private sealed class ThemedPane : DockPane
        {
            public ThemedPane(IDockContent content, DockState visibleState, bool show)
                : base(content, visibleState, show) { }
            public ThemedPane(IDockContent content, FloatWindow floatWindow, bool show)
                : base(content, floatWindow, show) { }
            public ThemedPane(IDockContent content, DockPane previousPane, DockAlignment alignment, double proportion,
                bool show) : base(content, previousPane, alignment, proportion, show) { }
            public ThemedPane(IDockContent content, Rectangle floatWindowBounds, bool show)
                : base(content, floatWindowBounds, show) { }
        }

        private sealed class ThemedFloatWindow : FloatWindow
        {
            public ThemedFloatWindow(DockPanel dockPanel, DockPane pane) : base(dockPanel, pane) { }
            public ThemedFloatWindow(DockPanel dockPanel, DockPane pane, Rectangle bounds)
                : base(dockPanel, pane, bounds) { }
        }

        private sealed class ThemedDockWindow : DockWindow
        {
            public ThemedDockWindow(DockPanel dockPanel, DockState dockState) : base(dockPanel, dockState) { }
        }

        // Title bar of a tool-window pane: the caption text on an active or inactive background.
        private sealed class Caption : DockPaneCaptionBase
        {
            public Caption(DockPane pane) : base(pane)
            {
                SetStyle(PaintStyles, true);
                TrackFocus(pane, true);
            }

            protected override int MeasureHeight() => Font.Height + 6;

            protected override void OnRefreshChanges() => Invalidate();

            // The library activates panes only on Windows; on Mono the caption follows the focus
            // instead, so it repaints whenever a control inside the pane gets or loses the focus.
            private void TrackFocus(Control control, bool track)
            {
                control.GotFocus -= OnFocusChanged;
                control.LostFocus -= OnFocusChanged;
                control.ControlAdded -= OnControlAdded;
                control.ControlRemoved -= OnControlRemoved;
                if (track)
                {
                    control.GotFocus += OnFocusChanged;
                    control.LostFocus += OnFocusChanged;
                    control.ControlAdded += OnControlAdded;
                    control.ControlRemoved += OnControlRemoved;
                }
                foreach (Control child in control.Controls)
                {
                    TrackFocus(child, track);
                }
            }

            private void OnControlAdded(object sender, ControlEventArgs e) => TrackFocus(e.Control, true);

            private void OnControlRemoved(object sender, ControlEventArgs e) => TrackFocus(e.Control, false);

            private void OnFocusChanged(object sender, EventArgs e) => Invalidate();

            /// <summary>
            /// Only the background, the border and the caption text are drawn here. The library's
            /// VS2005 caption also draws close, auto-hide and options buttons, and none of these is
            /// drawn or hit-tested in this stub.
            /// </summary>
            protected override void OnPaint(PaintEventArgs e)
            {
                bool active = DockPane.IsActivated || DockPane.ContainsFocus;
                using (var back = new SolidBrush(active ? SystemColors.ActiveCaption : SystemColors.Control))
                {
                    e.Graphics.FillRectangle(back, ClientRectangle);
                }
                e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
                TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Font, new Rectangle(4, 0, Width - 8, Height),
                    active ? SystemColors.ActiveCaptionText : SystemColors.ControlText, TextFlags);
            }
        }

        // Tabs of a pane: at the top of a document pane, at the bottom of a tool-window pane
        // (the library gives a tool-window pane a strip only when it holds several contents).
        // A click on a tab is handled by the base class, which makes that content active.
        private sealed class TabStrip : DockPaneStripBase
        {
            private const int TabPadding = 8;

            public TabStrip(DockPane pane) : base(pane) => SetStyle(PaintStyles, true);

            private bool IsDocument => Appearance == DockPane.AppearanceStyle.Document;

            protected override int MeasureHeight() => Font.Height + 8;

            protected override void OnRefreshChanges() => Invalidate();

            /// <summary>
            /// This does nothing, whereas the library's VS2005 strip scrolls its document tabs so
            /// that the given content's tab comes into view. Here GetTabRectangle always starts the
            /// first tab at x = 2, so any tab laid out past Width stays off the visible strip.
            /// </summary>
            protected override void EnsureTabVisible(IDockContent content)
            {
            }

            protected override int HitTest(Point point)
            {
                for (int i = 0; i < Tabs.Count; i++)
                {
                    if (GetTabRectangle(i).Contains(point))
                    {
                        return i;
                    }
                }
                return -1;
            }

            protected override Rectangle GetTabBounds(Tab tab) => GetTabRectangle(Tabs.IndexOf(tab));

            public override GraphicsPath GetOutline(int index)
            {
                var path = new GraphicsPath();
                path.AddRectangle(RectangleToScreen(GetTabRectangle(index)));
                return path;
            }

            private Rectangle GetTabRectangle(int index)
            {
                if (index < 0 || index >= Tabs.Count)
                {
                    return Rectangle.Empty;
                }
                int x = 2;
                for (int i = 0; i < index; i++)
                {
                    x += TextWidth(Tabs[i].Content, Font) + 2 * TabPadding;
                }
                int width = TextWidth(Tabs[index].Content, Font) + 2 * TabPadding;
                return new Rectangle(x, IsDocument ? 2 : 0, width, Height - 2);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                Graphics g = e.Graphics;
                g.Clear(SystemColors.Control);
                int edge = IsDocument ? Height - 1 : 0;
                g.DrawLine(SystemPens.ControlDark, 0, edge, Width, edge);
                for (int i = 0; i < Tabs.Count; i++)
                {
                    IDockContent content = Tabs[i].Content;
                    Rectangle r = GetTabRectangle(i);
                    if (content == DockPane.ActiveContent)
                    {
                        g.FillRectangle(SystemBrushes.Window, r);
                        g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                        g.FillRectangle(SystemBrushes.Highlight, r.X, IsDocument ? r.Y : r.Bottom - 3, r.Width, 3);
                    }
                    else
                    {
                        g.DrawLine(SystemPens.ControlDark, r.Right - 1, r.Y + 3, r.Right - 1, r.Bottom - 4);
                    }
                    TextRenderer.DrawText(g, content.DockHandler.TabText, Font, r, SystemColors.ControlText,
                        TextFlags | TextFormatFlags.HorizontalCenter);
                }
            }
        }

        // Plain auto-hide strips: one box with the tab text per hidden content, along each edge.
        private sealed class AutoHideStrip : AutoHideStripBase
        {
            private static readonly DockState[] States =
            {
                DockState.DockLeftAutoHide, DockState.DockRightAutoHide,
                DockState.DockTopAutoHide, DockState.DockBottomAutoHide
            };

            public AutoHideStrip(DockPanel panel) : base(panel) => SetStyle(PaintStyles, true);

            protected override int MeasureHeight() => Font.Height + 6;

            protected override void OnRefreshChanges() => Invalidate();

            protected override Rectangle GetTabBounds(Tab tab)
                => LayoutTabs().FirstOrDefault(item => item.Key == tab).Value;

            protected override IDockContent HitTest(Point point)
                => LayoutTabs().FirstOrDefault(item => item.Value.Contains(point)).Key?.Content;

            // The strip spans the whole dock panel and relies on its Region to show only the edges;
            // Mono ignores a child control's Region, so keep the strip behind the docked windows.
            protected override void OnLayout(LayoutEventArgs levent)
            {
                base.OnLayout(levent);
                if (Parent != null && Parent.Controls.GetChildIndex(this) != Parent.Controls.Count - 1)
                {
                    SendToBack();
                }
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                Graphics g = e.Graphics;
                g.Clear(SystemColors.Control);
                using (var format = new StringFormat { Alignment = StringAlignment.Center })
                {
                    format.LineAlignment = StringAlignment.Center;
                    foreach (KeyValuePair<Tab, Rectangle> item in LayoutTabs())
                    {
                        Rectangle r = item.Value;
                        g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                        RectangleF text = r;
                        GraphicsState state = g.Save();
                        if (r.Height > r.Width)
                        {
                            // Turn the text for the side strips (Mono does not draw DirectionVertical text).
                            g.TranslateTransform(r.Right, r.Top);
                            g.RotateTransform(90);
                            text = new RectangleF(0, 0, r.Height, r.Width);
                        }
                        string title = item.Key.Content.DockHandler.TabText;
                        g.DrawString(title, Font, SystemBrushes.ControlText, text, format);
                        g.Restore(state);
                    }
                }
            }

            private IEnumerable<KeyValuePair<Tab, Rectangle>> LayoutTabs()
            {
                foreach (DockState state in States)
                {
                    Rectangle strip = GetTabStripRectangle(state);
                    bool isVertical = state == DockState.DockLeftAutoHide || state == DockState.DockRightAutoHide;
                    int offset = 0;
                    foreach (Tab tab in GetPanes(state).SelectMany(pane => pane.AutoHideTabs))
                    {
                        int length = TextWidth(tab.Content, Font) + 12;
                        yield return new KeyValuePair<Tab, Rectangle>(tab, isVertical
                            ? new Rectangle(strip.X, strip.Y + offset, strip.Width, length)
                            : new Rectangle(strip.X + offset, strip.Y, length, strip.Height));
                        offset += length + 2;
                    }
                }
            }
        }

        // The library's auto-hide window leaves placing its splitter and active pane to the theme.
        private sealed class AutoHideWindow : DockPanel.AutoHideWindowControl
        {
            public AutoHideWindow(DockPanel panel) : base(panel) { }

            protected override void OnLayout(LayoutEventArgs levent)
            {
                DockStyle side = DockStyle.None;
                switch (DockState)
                {
                    case DockState.DockLeftAutoHide: side = DockStyle.Right; break;
                    case DockState.DockRightAutoHide: side = DockStyle.Left; break;
                    case DockState.DockTopAutoHide: side = DockStyle.Bottom; break;
                    case DockState.DockBottomAutoHide: side = DockStyle.Top; break;
                }
                if (side != DockStyle.None && m_splitter.Dock != side)
                {
                    m_splitter.Dock = side;
                }
                foreach (DockPane pane in Controls.OfType<DockPane>())
                {
                    pane.Bounds = pane == ActivePane ? DisplayingRectangle : Rectangle.Empty;
                }
                base.OnLayout(levent);
            }
        }

        // Plain drop outline: a translucent box over the part of the target the content will take.
        private sealed class Outline : DockOutlineBase
        {
            private readonly DragForm form = new DragForm
            {
                BackColor = SystemColors.Highlight,
                Opacity = 0.4,
                StartPosition = FormStartPosition.Manual
            };

            protected override void OnShow()
            {
                Rectangle target = GetTarget();
                if (target.IsEmpty)
                {
                    form.Hide();
                    return;
                }
                form.Bounds = target;
                form.Show(false);
            }

            // Dispose rather than Close: Mono leaves a closed disabled form on the screen.
            protected override void OnClose() => form.Dispose();

            private Rectangle GetTarget()
            {
                if (DockTo == null)
                {
                    return FloatWindowBounds;
                }
                Rectangle r = DockTo.RectangleToScreen(DockTo.ClientRectangle);
                int divisor = DockTo is DockPane ? 2 : 4;
                switch (Dock)
                {
                    case DockStyle.Left: r.Width /= divisor; break;
                    case DockStyle.Right: r.X = r.Right - r.Width / divisor; r.Width /= divisor; break;
                    case DockStyle.Top: r.Height /= divisor; break;
                    case DockStyle.Bottom: r.Y = r.Bottom - r.Height / divisor; r.Height /= divisor; break;
                }
                return r;
            }
        }

        // Plain drop target at an edge of the dock panel.
        private sealed class PanelIndicator : Control, DockPanel.IPanelIndicator
        {
            private readonly DockStyle dock;
            private DockStyle status;

            public PanelIndicator(DockStyle dock)
            {
                this.dock = dock;
                Size = new Size(IndicatorSize, IndicatorSize);
                SetStyle(PaintStyles, true);
            }

            public DockStyle Status
            {
                get => status;
                set { if (status != value) { status = value; Invalidate(); } }
            }

            public DockStyle HitTest(Point pt)
                => Visible && ClientRectangle.Contains(PointToClient(pt)) ? dock : DockStyle.None;

            protected override void OnPaint(PaintEventArgs e)
                => PaintIndicator(e.Graphics, ClientRectangle, dock, status != DockStyle.None);
        }

        // Plain drop target over a pane: a cross of five boxes (top, left, fill, right, bottom).
        private sealed class PaneIndicator : Control, DockPanel.IPaneIndicator
        {
            private static readonly DockStyle[] Docks =
            {
                DockStyle.Top, DockStyle.Left, DockStyle.Fill, DockStyle.Right, DockStyle.Bottom
            };

            private static readonly Point[] Cells =
            {
                new Point(1, 0), new Point(0, 1), new Point(1, 1), new Point(2, 1), new Point(1, 2)
            };

            private readonly GraphicsPath path = new GraphicsPath();
            private DockStyle status;

            public PaneIndicator()
            {
                Size = new Size(3 * IndicatorSize, 3 * IndicatorSize);
                SetStyle(PaintStyles, true);
                for (int i = 0; i < Cells.Length; i++)
                {
                    path.AddRectangle(GetCell(i));
                }
            }

            public GraphicsPath DisplayingGraphicsPath => path;

            public DockStyle Status
            {
                get => status;
                set { if (status != value) { status = value; Invalidate(); } }
            }

            public DockStyle HitTest(Point pt)
            {
                if (!Visible)
                {
                    return DockStyle.None;
                }
                Point p = PointToClient(pt);
                for (int i = 0; i < Cells.Length; i++)
                {
                    if (GetCell(i).Contains(p))
                    {
                        return Docks[i];
                    }
                }
                return DockStyle.None;
            }

            private static Rectangle GetCell(int i)
                => new Rectangle(Cells[i].X * IndicatorSize, Cells[i].Y * IndicatorSize, IndicatorSize, IndicatorSize);

            protected override void OnPaint(PaintEventArgs e)
            {
                for (int i = 0; i < Cells.Length; i++)
                {
                    PaintIndicator(e.Graphics, GetCell(i), Docks[i], status == Docks[i]);
                }
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    path.Dispose();
                }
                base.Dispose(disposing);
            }
        }

        // Splitter between a docked area (or an auto-hide window) and the rest; the library drags it.
        private sealed class WindowSplitter : SplitterBase
        {
            private readonly ISplitterHost host;

            public WindowSplitter(ISplitterHost host) => this.host = host;

            protected override int SplitterSize => host.IsDockWindow
                ? host.DockPanel.Theme.Measures.SplitterSize
                : host.DockPanel.Theme.Measures.AutoHideSplitterSize;

            protected override void StartDrag() => host.DockPanel.BeginDrag(host, Parent.RectangleToScreen(Bounds));
        }
    }
}
