// Stand-in for the Krypton Toolkit (ComponentFactory.Krypton.Toolkit): plain WinForms controls
// carrying only the members the program calls; the palette settings are kept but not drawn.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>
    /// Supplies the Krypton enums, palette holders and controls that the program names. Each
    /// control is the matching WinForms control with a few extra settable properties. ContentValues
    /// passes Text through to the owning control's Text, and passes Image through to its Image
    /// property by way of a property descriptor looked up by name.
    /// </summary>
    public enum PaletteBackStyle { ControlClient }
    public enum PaletteRelativeAlign { Near, Center, Far }
    [Flags] public enum PaletteDrawBorders { None = 0, Top = 1, Bottom = 2, Left = 4, Right = 8 }
    public enum PaletteRectangleAlign { Local, Control, Form }
    public enum PaletteImageStyle { Inherit, Stretch, Tile, TileFlipX, TileFlipY, TileFlipXY, CenterLeft, CenterMiddle }

    /// <summary>Text and image of a button or label, kept on the control itself.</summary>
    public class ContentValues
    {
        private readonly Control owner;
        private readonly PropertyDescriptor image;
        internal ContentValues(Control owner) { this.owner = owner; image = TypeDescriptor.GetProperties(owner)["Image"]; }
        public string Text { get { return owner.Text; } set { owner.Text = value; } }
        public string ExtraText { get; set; }
        public Image Image { get { return (Image)image.GetValue(owner); } set { image.SetValue(owner, value); } }
        public Color ImageTransparentColor { get; set; }
    }

    public class PaletteBorder { public Color Color1 { get; set; } public Color Color2 { get; set; } public PaletteDrawBorders DrawBorders { get; set; } }
    public class PaletteBack { public Color Color1 { get; set; } public PaletteRectangleAlign ImageAlign { get; set; } public PaletteImageStyle ImageStyle { get; set; } }
    public class PaletteContent { public PaletteRelativeAlign TextH { get; set; } }
    public class PaletteCell { public PaletteContent Content { get; } = new PaletteContent(); }
    public class PaletteHeader { public PaletteBack Back { get; } = new PaletteBack(); public PaletteBorder Border { get; } = new PaletteBorder(); }

    /// <summary>The common state settings of a Krypton control.</summary>
    public class PaletteState
    {
        public PaletteHeader Header { get; } = new PaletteHeader();
        public PaletteBack Back { get; } = new PaletteBack();
        public PaletteBackStyle BackStyle { get; set; }
        public PaletteCell DataCell { get; } = new PaletteCell();
        public PaletteCell HeaderColumn { get; } = new PaletteCell();
    }

    public class KryptonForm : Form
    {
        public PaletteState StateCommon { get; } = new PaletteState();
    }

    public class KryptonButton : Button
    {
        public KryptonButton() { Values = new ContentValues(this); }
        public ContentValues Values { get; }
        public PaletteState StateCommon { get; } = new PaletteState();
    }

    public class KryptonLabel : Label
    {
        public KryptonLabel() { Values = new ContentValues(this); }
        public ContentValues Values { get; }
    }

    public class KryptonPanel : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class KryptonComboBox : ComboBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class KryptonTrackBar : TrackBar
    {
        public bool DrawBackground { get; set; }
        public PaletteBackStyle BackStyle { get; set; }
    }

    public class KryptonNumericUpDown : NumericUpDown { }

    public class KryptonListBox : ListBox { }

    public class KryptonDataGridView : DataGridView
    {
        public bool HideOuterBorders { get; set; }
        public PaletteState StateCommon { get; } = new PaletteState();
    }

    public class KryptonManager : Component
    {
        public KryptonManager() { }
        public KryptonManager(IContainer container) { container.Add(this); }
    }

    public static class KryptonMessageBox
    {
        /// <summary>
        /// Shows the plain Windows Forms message box, where the toolkit shows its own themed box.
        /// </summary>
        public static DialogResult Show(string text) { return MessageBox.Show(text); }
    }
}
