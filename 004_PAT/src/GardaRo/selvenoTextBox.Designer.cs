namespace GardaRo
{
    partial class selvenoTextBox
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.baseTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // baseTextBox
            // 
            this.baseTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.baseTextBox.Location = new System.Drawing.Point(0, 0);
            this.baseTextBox.Multiline = true;
            this.baseTextBox.Name = "baseTextBox";
            this.baseTextBox.Size = new System.Drawing.Size(75, 15);
            this.baseTextBox.TabIndex = 0;
            this.baseTextBox.Text = "textBox1";
            this.baseTextBox.LostFocus += new System.EventHandler(this.baseTextBox_LostFocus);
            this.baseTextBox.GotFocus += new System.EventHandler(this.baseTextBox_GotFocus);
            this.baseTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.baseTextBox_KeyUp);
            this.baseTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.baseTextBox_KeyPress);
            this.baseTextBox.TextChanged += new System.EventHandler(this.baseTextBox_TextChanged);
            this.baseTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.baseTextBox_KeyDown);
            // 
            // selvenoTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.baseTextBox);
            this.Name = "selvenoTextBox";
            this.Size = new System.Drawing.Size(78, 17);
            this.Resize += new System.EventHandler(this.selvenoTextBox_Resize);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.selvenoTextBox_KeyUp);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox baseTextBox;
    }
}
