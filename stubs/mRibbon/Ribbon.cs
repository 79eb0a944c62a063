// Stand-in for the mRibbon ribbon control library: plain WinForms controls with the members the
// program calls. Tabs switch as in a TabControl, buttons raise Click, the combo button drops its
// menu, and the first tab of a ribbon that has a popup handler opens the popup instead.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace mRibbon
{
    public enum ColorScheme { Blue, Silver, Black }

    public delegate void PopupEventHandler(object sender);

    public static class RibbonColors
    {
        public static Color[] ReturnBacgroundGradientColors()
        {
            return new Color[] { RibbonControl.GetColor(1.0), RibbonControl.GetColor(1.08) };
        }

        public static Color[] ReturnSelectedBackgroundColor()
        {
            return new Color[] { Color.FromArgb(255, 213, 140), Color.FromArgb(255, 180, 80) };
        }
    }

    public class RibbonRenderer : ToolStripProfessionalRenderer
    {
    }

    public class RibbonControl : TabControl
    {
        public static ColorScheme ColorScheme { get; set; }

        /// <summary>The scheme's base colour with each channel scaled by factor.</summary>
        public static Color GetColor(double factor)
        {
            Color b = ColorScheme == ColorScheme.Black ? Color.FromArgb(83, 83, 83)
                : ColorScheme == ColorScheme.Silver ? Color.FromArgb(208, 212, 221) : Color.FromArgb(191, 219, 255);
            return Color.FromArgb(Math.Min(255, (int)(b.R * factor)), Math.Min(255, (int)(b.G * factor)), Math.Min(255, (int)(b.B * factor)));
        }

        public Image FirstTabImage { get; set; }
        public bool IsZwiniete { get; set; }
        public event PopupEventHandler OnPopup;

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            if (OnPopup != null && e.TabPageIndex == 0 && e.Action == TabControlAction.Selecting && MouseButtons == MouseButtons.Left)
            {
                e.Cancel = true;
                OnPopup(this);
                return;
            }
            base.OnSelecting(e);
        }
    }

    public class RibbonTab : TabPage
    {
    }

    /// <summary>A panel with a frame and its caption along the bottom edge.</summary>
    public class RibbonGroup : Panel
    {
        public RibbonGroup()
        {
            ResizeRedraw = true;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(RibbonControl.GetColor(0.75)))
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(0, Height - Font.Height - 3, Width, Font.Height + 2), ForeColor, TextFormatFlags.HorizontalCenter);
        }
    }

    /// <summary>A panel with the scheme's gradient unless Flat, and a frame if FlatBorder.</summary>
    public class RibbonPanel : Panel
    {
        public bool Flat { get; set; }
        public bool FlatBorder { get; set; }

        public RibbonPanel()
        {
            ResizeRedraw = true;
        }

        public RibbonPanel(IContainer container) : this()
        {
            container.Add(this);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (Flat || Width <= 0 || Height <= 0)
            {
                base.OnPaintBackground(e);
                return;
            }
            Color[] c = RibbonColors.ReturnBacgroundGradientColors();
            using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, c[1], c[0], LinearGradientMode.Vertical))
                e.Graphics.FillRectangle(brush, ClientRectangle);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (FlatBorder)
                using (Pen pen = new Pen(RibbonControl.GetColor(0.75)))
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
        }
    }

    /// <summary>A separator line through the middle, horizontal or vertical as Polozenie says.</summary>
    public class RibbonLine : Control
    {
        public LinearGradientMode Polozenie { get; set; }

        public RibbonLine()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (Pen pen = new Pen(RibbonControl.GetColor(0.75)))
            {
                if (Polozenie == LinearGradientMode.Vertical)
                    e.Graphics.DrawLine(pen, Width / 2, 0, Width / 2, Height);
                else
                    e.Graphics.DrawLine(pen, 0, Height / 2, Width, Height / 2);
            }
        }
    }

    /// <summary>A button; IsFlat gives the flat look, IsPressed a highlighted frame.</summary>
    public class RibbonButton : Button
    {
        private bool pressed;

        public bool IsHover { get; set; }

        public bool IsFlat
        {
            get { return FlatStyle == FlatStyle.Flat; }
            set { FlatStyle = value ? FlatStyle.Flat : FlatStyle.Standard; }
        }

        public bool IsPressed
        {
            get { return pressed; }
            set { pressed = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (pressed)
                using (Pen pen = new Pen(Color.FromArgb(255, 140, 0), 2))
                    e.Graphics.DrawRectangle(pen, 1, 1, Width - 2, Height - 2);
        }
    }

    /// <summary>A main button with a drop-down part below it that shows ContexMenu.</summary>
    public class RibbonComboButton : Control
    {
        private readonly RibbonButton mainButton = new RibbonButton();
        private readonly RibbonButton dropButton = new RibbonButton();

        public RibbonButton MainButton { get { return mainButton; } }
        public ContextMenuStrip ContexMenu { get; set; }

        public RibbonComboButton()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            ContexMenu = new ContextMenuStrip();
            mainButton.Name = "MainButton";
            mainButton.IsFlat = true;
            mainButton.Dock = DockStyle.Fill;
            mainButton.ImageAlign = ContentAlignment.TopCenter;
            mainButton.TextAlign = ContentAlignment.BottomCenter;
            dropButton.Name = "DropButton";
            dropButton.IsFlat = true;
            dropButton.Text = "\u25BC";
            dropButton.Height = 18;
            dropButton.Dock = DockStyle.Bottom;
            dropButton.Click += delegate { ContexMenu.Show(this, new Point(0, Height)); };
            Controls.Add(mainButton);
            Controls.Add(dropButton);
        }
    }

    /// <summary>A scrolling row of buttons.</summary>
    public class RibbonGallery : FlowLayoutPanel
    {
        public RibbonGallery()
        {
            WrapContents = false;
        }
    }
}
