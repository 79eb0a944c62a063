/*
 * Wraps a borderless multiline TextBox in a UserControl that draws its own one-pixel solid border,
 * red unless BorderColor is changed. The inner box is inset 3 pixels on each side and resized with
 * the control, leaving room for the border. Text, selection, color, length and undo members pass
 * straight through to the inner box. Focus and key events of the inner box are re-raised on the
 * wrapper, and text changes are reported through OnTextChange with the wrapper as sender.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;



namespace GardaRo
{
    [System.Diagnostics.DebuggerStepThrough]
    public partial class selvenoTextBox : UserControl
    {
        public delegate void TextChangedHandler(object selvenoTextBox, EventArgs e);

        public string currentText;
        public event TextChangedHandler OnTextChange;
        private Color _BorderColor = Color.Red;

        public selvenoTextBox()
        {
            // Both styles are set before InitializeComponent so the control paints itself,
            // double-buffered, through OnPaint.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            InitializeComponent();
            // The designer leaves placeholder text in the inner box, which is cleared here; with
            // the designer size of 78 by 17 the inner box becomes 72 by 11 at offset 3,3.
            baseTextBox.Text = "";
            baseTextBox.Left = 3;
            baseTextBox.Top = 3;
            baseTextBox.Height = Height - 6;
            baseTextBox.Width = Width - 6;
        }
        [System.Diagnostics.DebuggerStepThrough]
        protected override void OnPaint(PaintEventArgs e)
        {
            int thickness = 1;
            // The rectangle spans the whole control, so each side gets a 1-pixel line at its outer
            // edge, for example the right line at x = Width - 1, and the 3-pixel inset keeps the
            // inner box from covering it.
            ControlPaint.DrawBorder(e.Graphics, 
                                new Rectangle(
                                    0, 
                                    0, 
                                    Width, 
                                    Height), BorderColor,
                                        thickness, 
                                        ButtonBorderStyle.Solid,
                                        BorderColor, 
                                        thickness, 
                                        ButtonBorderStyle.Solid, 
                                        BorderColor, 
                                        thickness, 
                                        ButtonBorderStyle.Solid, 
                                        BorderColor,
                                        thickness,
                                        ButtonBorderStyle.Solid);
                                        // Calling the base last raises the Paint event after the
                                        // border has been drawn.
                                        base.OnPaint(e); 
        } 
        /// <summary>
        /// These overrides are what the inner box's handlers call, so subscribers to the wrapper's
        /// GotFocus, LostFocus, KeyUp, KeyDown and KeyPress events receive the inner box's events.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
        }
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
        }
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
        }
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
        }
        
        public int TextLength
        {
            get { return baseTextBox.TextLength; }
        }
        public int MaxLength
        {
            get { return baseTextBox.MaxLength; }
            set { baseTextBox.MaxLength = value; }
        }
        public HorizontalAlignment TextAlign
        {
            set { baseTextBox.TextAlign = value; }
            get { return baseTextBox.TextAlign; }
        }
        public override string Text
        {
            set { baseTextBox.Text = value; }
            get { return baseTextBox.Text; }
        }
        public bool Multiline
        {
            get { return baseTextBox.Multiline; }
            set { baseTextBox.Multiline = value; }
        }
        public string SelectedText
        {
            get { return baseTextBox.SelectedText; }
            set { baseTextBox.SelectedText = value; }
        }
        public int SelectionLength
        {
            get { return baseTextBox.SelectionLength; }
            set { baseTextBox.SelectionLength = value; }
        }
        public int SelectionStart
        {
            get { return baseTextBox.SelectionStart; }
            set { baseTextBox.SelectionStart = value; }
        }
        /// <summary>
        /// Only the inner box's color changes; the wrapper's own background, visible in the 3-pixel
        /// margin, keeps its base value.
        /// </summary>
        public override Color BackColor
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return baseTextBox.BackColor; }
            set { baseTextBox.BackColor = value; }
        }
        public override Color ForeColor
        {
            get { return baseTextBox.ForeColor; }
            set { baseTextBox.ForeColor = value; }
        }
        public void SelectAll()
        {
            baseTextBox.SelectAll();
        }
        public bool CanUndo
        {
            get { return baseTextBox.CanUndo; }
        }
        /// <summary>
        /// Reports whether the inner box has focus, not the wrapper itself.
        /// </summary>
        public override bool Focused
        {
            get { return baseTextBox.Focused; }
        }
        public void Undo()
        {
            baseTextBox.Undo();
        }
        public Color BorderColor
        {
            get { return _BorderColor; }
            // The setter only stores the color; the border shows it the next time the control is
            // painted.
            set {
                _BorderColor = value; 
            }
        }

        private void selvenoTextBox_Paint(object sender, PaintEventArgs e)
        { 
            baseTextBox.Font = this.Font;
            baseTextBox.Top = 1;
            baseTextBox.Left = 1;
            baseTextBox.Height = Height - 3;
            baseTextBox.Width = Width - 3;
        }
        private void selvenoTextBox_KeyUp(object sender, KeyEventArgs e)
        {
        }
        private void selvenoTextBox_Resize(object sender, EventArgs e)
        {
            // Keeps the 3-pixel margin on each side after a resize, while the position stays at
            // 3,3 from the constructor.
            baseTextBox.Width = Width - 6;
            baseTextBox.Height = Height - 6;
        }
        private void baseTextBox_GotFocus(object sender, EventArgs e)
        {
            OnGotFocus(e);
        }

        private void baseTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            OnKeyPress(e);
        }

        private void baseTextBox_TextChanged(object sender, EventArgs e)
        {
            // The sender passed on is the wrapper, not the inner box, and nothing is raised when
            // no handler is attached.
            if (OnTextChange != null) OnTextChange(this, e);
        }

        private void baseTextBox_LostFocus(object sender, EventArgs e)
        {
            OnLostFocus(e);
        }
        private void baseTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            OnKeyUp(e);
        }

        private void baseTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
        }
    }
}
