/*
 * Holds one colour palette for Windows Forms screens, which the static constructor may override
 * from a style file when the class is first used, and applies it to controls chosen by exact type
 * and a marker in their Name. SetStyleWindows colours the form and hands it to SzukajElementow,
 * which passes each child to ZMienKontrolki. ZMienKontrolki recurses into marked layout panels and
 * split containers and sends other controls to the matching SetStyle method. PaintBackground draws
 * a vertical gradient and an optional bitmap on a form. The DataGridView header painters fill
 * header cells with gradients and draw text with an inline '/' command markup that changes size
 * and vertical offset.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.IO;


class ProgramVisualStyle
{
	#region //Zmienne statyczne

		//Steel Style
		public static Color KolorGlassUp = Color.FromArgb(218, 230, 244);
		public static Color KolorGlassDown = Color.FromArgb(190, 207, 227);
		/// <summary>
		/// Color is a struct, so this copies KolorGlassDown's initial value; later changes to
		/// KolorGlassDown, including those read from the file, do not reach KolorBorder.
		/// </summary>
		public static Color KolorBorder = KolorGlassDown;
		public static Color KolorSpliter = Color.FromArgb(227, 247, 255);
		public static Color KolorTlo3 = Color.FromArgb(86, 125, 176);
		public static Color KolorTlo2 = Color.FromArgb(87, 126, 177);
		public static Color KolorTlo1 = Color.FromArgb(158, 190, 231);
		public static Color KolorCiemny1 = Color.FromArgb(59, 85, 120);
		public static Color KolorSredni1 = Color.FromArgb(190, 207, 227);
		public static Color KolorSredni2 = Color.FromArgb(102, 139, 188);
		public static Color KolorJasny1 = Color.FromArgb(218, 230, 244);
		public static Color KolorRamka1 = Color.FromArgb(150, 177, 187);
		public static Color KolorSelectTlo = Color.FromArgb(255, 164, 50);
		public static Color KolorSelectNapis = Color.FromArgb(0, 0, 0);

		public static Color KolorPomaranczowy = Color.FromArgb(255, 114, 0);

		public static string DefaultReportFontFamily = "Times New Roman";

		/// <summary>
		/// Colour names returned as strings by the report helpers below, not Color values.
		/// </summary>
		private static string KolorLightSteelBlue = "LightSteelBlue";
		private static string KolorAliceBlue = "AliceBlue";

	#endregion

	#region //Konstruktor statyczny
		/// <summary>
		/// Runs once before the class is first used. The file is Data\style.xml under the
		/// executable's folder. Any exception is swallowed, so colours read before a failure keep
		/// their new values and the rest keep the defaults.
		/// </summary>
		static ProgramVisualStyle()
		{
			try
			{
				String Sciezka = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + @"\Data\style.xml";
				if (File.Exists(Sciezka))
				{
					Napisy Sty = new Napisy(Sciezka, false);

					// Every entry is read from section "Styl" under a key equal to the field name,
					// with the field's current value passed as the fallback.
					KolorGlassUp = Sty.ReadRGB("Styl", "KolorGlassUp", KolorGlassUp);
					KolorGlassDown = Sty.ReadRGB("Styl", "KolorGlassDown", KolorGlassDown);
					KolorBorder = Sty.ReadRGB("Styl", "KolorBorder", KolorBorder);
					KolorSpliter = Sty.ReadRGB("Styl", "KolorSpliter", KolorSpliter);
					KolorTlo3 = Sty.ReadRGB("Styl", "KolorTlo3", KolorTlo3);
					KolorTlo2 = Sty.ReadRGB("Styl", "KolorTlo2", KolorTlo2);
					KolorTlo1 = Sty.ReadRGB("Styl", "KolorTlo1", KolorTlo1);
					KolorCiemny1 = Sty.ReadRGB("Styl", "KolorCiemny1", KolorCiemny1);
					KolorSredni1 = Sty.ReadRGB("Styl", "KolorSredni1", KolorSredni1);
					KolorSredni2 = Sty.ReadRGB("Styl", "KolorSredni2", KolorSredni2);
					KolorJasny1 = Sty.ReadRGB("Styl", "KolorJasny1", KolorJasny1);
					KolorRamka1 = Sty.ReadRGB("Styl", "KolorRamka1", KolorRamka1);
					KolorSelectTlo = Sty.ReadRGB("Styl", "KolorSelectTlo", KolorSelectTlo);
					KolorSelectNapis = Sty.ReadRGB("Styl", "KolorSelectNapis", KolorSelectNapis);
				}
			}
			catch
			{
			}
		}
	#endregion

	# region //Metody dla klas zewnêtrznych

	/// <summary>
	/// Black-and-white reports get "White" for the light colour; otherwise the AliceBlue name is
	/// returned.
	/// </summary>
	public static string GetRaportJasnyKolor(bool czy_czarnobialy)
        {
            if (czy_czarnobialy)
            {
                return "White";
            }
            else
            {
                return KolorAliceBlue;
            }

        } //GetRaportJasnyKolor

        public static string GetRaportSredniKolor(bool czy_czarnobialy)
        {
            if (czy_czarnobialy)
            {
                return "White";
            }
            else
            {
                return KolorLightSteelBlue;
            }

        } //GetRaportSredniolor

        /// <summary>
        /// Text colour is the opposite of the background scheme: "Black" for black-and-white,
        /// "White" otherwise.
        /// </summary>
        public static string GetKolorTeksty(bool czy_czarnobialy)
        {
            if (czy_czarnobialy)
            {
                return "Black";
            }
            else
            {
                return "White";
            }

        } //GetKolorTeksty
	# endregion
	#region //metody lokalne

		/// <summary>
		/// Only forms and controls whose exact type is FlowLayoutPanel, TableLayoutPanel or
		/// SplitContainer are scanned. Any other control returns at once, and derived panel types
		/// do not pass the check.
		/// </summary>
		private static void SzukajElementow(Control MainKontrolka)
		{
			if (!(MainKontrolka is Form) && MainKontrolka.GetType() != typeof(FlowLayoutPanel) && MainKontrolka.GetType() != typeof(TableLayoutPanel) && MainKontrolka.GetType() != typeof(SplitContainer))
			{
				return;
			}

			foreach (Control group in MainKontrolka.Controls)
			{
				ZMienKontrolki(group);
			}
		}

		/// <summary>
		/// Matches on exact runtime type plus a marker in Name, and only the first matching branch
		/// runs. Nested flow and table panels come back through SzukajElementow, so whole marked
		/// subtrees are styled. Unmarked panels stop the walk.
		/// </summary>
		private static void ZMienKontrolki(Control kontrolka)
		{
					if ((kontrolka.GetType() == typeof(TabControl)) && (kontrolka.Name.ToString().IndexOf("GlassTabControl") >= 0))
					{
						SetStyleGlassTabControl((TabControl)kontrolka);
					}
					else if ((kontrolka.GetType() == typeof(FlowLayoutPanel)) && (kontrolka.Name.ToString().IndexOf("flowPanelMenu") >= 0))
					{
						SzukajElementow(kontrolka);
					}
					else if ((kontrolka.GetType() == typeof(TableLayoutPanel)) && (kontrolka.Name.ToString().IndexOf("GlassTableLayoutPanel") >= 0))
					{
						SzukajElementow(kontrolka);
					}
					else if (kontrolka.GetType() == typeof(DataGridView) && kontrolka.Name.Contains("GlassDataGridView"))
					{
						SetStyleGlassDataGridView((DataGridView)kontrolka);
					}
					else if ((kontrolka is DataGridView) && kontrolka.Name.Contains("GlassDataGridView"))
					{
						SetStyleGlassDataGridView((DataGridView)kontrolka);
					}
					else if (kontrolka.GetType() == typeof(GroupBox) && kontrolka.Name.Contains("GlassGroupBox"))
					{
						SetStyleGlassGroupBox((GroupBox)kontrolka);
					}
					else if (kontrolka.GetType() == typeof(ComboBox) && kontrolka.Name.Contains("GlassComboBox"))
					{
						SetStyleGlassComboBox((ComboBox)kontrolka);
					}
					else if (kontrolka.GetType() == typeof(DateTimePicker) && kontrolka.Name.Contains("GlassDate"))
					{
						SetStyleGlassDate((DateTimePicker)kontrolka);
					}
					else if (kontrolka.GetType() == typeof(TextBox) && kontrolka.Name.Contains("GlassTextBox"))
					{
						// A TextBox goes to the TextBox overload of SetStyleGlassDate, which
						// checks for the "GlassTextBox" marker.
						SetStyleGlassDate((TextBox)kontrolka);
					}
					else if (kontrolka.GetType() == typeof(ContextMenuStrip) && kontrolka.Name.Contains("GlassMenuStrip"))
					{
						SetStyleGlassStripMenu((ContextMenuStrip)kontrolka);
					}
					else if (kontrolka.GetType() == typeof(MenuStrip) && kontrolka.Name.Contains("GlassMainMenu"))
					{
						SetStyleGlassMainMenu((MenuStrip)kontrolka);
					}
					else if (kontrolka.GetType() == typeof(StatusStrip) && kontrolka.Name.Contains("GlassStatusStrip"))
					{
						SetStyleGlassStatusStrip((StatusStrip)kontrolka);
					}
					else if(kontrolka.GetType() == typeof(TrackBar))
					{
						SetStyleTrackBar((TrackBar)kontrolka);
					}
					else if (kontrolka.GetType() == typeof(SplitContainer) && kontrolka.Name.Contains("GlassSplitContainer"))
					{
						// The children placed in a SplitContainer live in Panel1 and Panel2, so
						// both panels are walked directly instead of the container's own Controls.
						SplitContainer cont = (SplitContainer)kontrolka;
						foreach (Control group in cont.Panel1.Controls)
						{
							ZMienKontrolki(group);
						}
						foreach (Control group in cont.Panel2.Controls)
						{
							ZMienKontrolki(group);
						}
					}
						
				
		}

		private static void SetStyleGlassTabControl(TabControl tabControl)
		{
			foreach (object subItem in tabControl.TabPages)
			{
				TabPage item = (TabPage)subItem;
			}
		}

		private static void SetStyleTrackBar(TrackBar bar)
		{
			bar.BackColor = KolorSredni1;
		}

		private static void SetStyleToolStripItems(ToolStripItem item)
		{
			item.BackColor = KolorJasny1;
		}

		/// <summary>
		/// The public SetStyle methods check the name marker again, so callers can use them on any
		/// control and unmarked ones are left unchanged.
		/// </summary>
		public static void SetStyleGlassStripMenu(ContextMenuStrip menu)
		{
			if (!(menu.Name.Contains("GlassMenuStrip")))
			{
				return;
			}

				menu.BackColor = KolorJasny1;

			foreach (object subItem in menu.Items)
			{
				ToolStripItem item = (ToolStripItem)subItem;
			}
		}

		public static void SetStyleGlassMainMenu(MenuStrip menu)
		{
			if (!(menu.Name.Contains("GlassMainMenu")))
			{
				return;
			}

			menu.BackColor = KolorGlassUp;
		}

		public static void SetStyleGlassStatusStrip(StatusStrip strip)
		{
			if (!(strip.Name.Contains("GlassStatusStrip")))
			{
				return;
			}
			strip.BackColor = KolorGlassUp;
		}

		/// <summary>
		/// Despite the name, this overload styles a TextBox: light background, dark text and a
		/// single-line border.
		/// </summary>
		public static void SetStyleGlassDate(TextBox box)
		{
			if (!(box.Name.Contains("GlassTextBox")))
			{
				return;
			}

			box.BackColor = KolorJasny1;
			box.ForeColor = KolorCiemny1;
			box.BorderStyle = BorderStyle.FixedSingle;
		}

		/// <summary>
		/// Only the drop-down calendar colours change; the edit box keeps its own colours.
		/// </summary>
		public static void SetStyleGlassDate(DateTimePicker box)
		{
			if (!(box.Name.Contains("GlassDate")))
			{
				return;
			}

			box.CalendarMonthBackground = KolorJasny1;
			box.CalendarForeColor = KolorCiemny1;
			box.CalendarTitleBackColor = KolorGlassUp;
			box.CalendarTitleForeColor = KolorCiemny1;
			box.CalendarTrailingForeColor = KolorSredni1;
		}

		public static void SetStyleGlassGroupBox(GroupBox box)
		{
			if (!(box.Name.Contains("GlassGroupBox")))
			{
				return;
			}

			// A transparent back colour lets the parent's background, such as the painted form
			// gradient, show through the group box.
			box.BackColor = Color.Transparent;
			box.ForeColor = KolorCiemny1;
			box.FlatStyle = FlatStyle.Flat;
		}

		public static void SetStyleGlassComboBox(ComboBox box)
		{
			if (!(box.Name.Contains("GlassComboBox")))
			{
				return;
			}

			box.BackColor = KolorJasny1;
			box.ForeColor = KolorCiemny1;
			box.FlatStyle = FlatStyle.Flat;
		}

		/// <summary>
		/// Column headers get a bold font and cells a regular font, both derived from
		/// DefaultCellStyle.Font. The header font is built first, so it is based on the font before
		/// the cell font is replaced. Cell text is right-aligned and headers are centred.
		/// </summary>
		public static void SetStyleGlassDataGridView(DataGridView grid)
		{
			if (!(grid.Name.Contains("GlassDataGridView")))
			{
				return;
			}
			grid.BackgroundColor = KolorJasny1;
			grid.ColumnHeadersDefaultCellStyle.BackColor = KolorSredni2;
			grid.ColumnHeadersDefaultCellStyle.SelectionBackColor = KolorJasny1;
			grid.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
			grid.ColumnHeadersDefaultCellStyle.SelectionForeColor = KolorCiemny1;
			grid.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			grid.ColumnHeadersDefaultCellStyle.Font = new Font(grid.DefaultCellStyle.Font, FontStyle.Bold);
			grid.DefaultCellStyle.BackColor = Color.White;
			grid.DefaultCellStyle.SelectionBackColor = KolorSelectTlo;
			grid.DefaultCellStyle.ForeColor = Color.Black;
			grid.DefaultCellStyle.SelectionForeColor = KolorSelectNapis;
			grid.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			grid.DefaultCellStyle.Font = new Font(grid.DefaultCellStyle.Font, FontStyle.Regular);

		}

		/// <summary>
		/// Entry point for a whole form. The back colour is the first entry of the ribbon
		/// background gradient colours, and the child controls are styled afterwards.
		/// </summary>
		public static void SetStyleWindows(Form okno)
		{
			okno.BackColor = mRibbon.RibbonColors.ReturnBacgroundGradientColors()[0];
			SzukajElementow(okno);
		}

		[System.Diagnostics.DebuggerStepThrough]
		public static void PaintBackground(Form frm, Graphics g, Bitmap tlo, int SplitterAndBoczneMenuWidth)
		{
			// A zero topOffset means the gradient is always painted under the bitmap.
			PaintBackground(frm, g, tlo, SplitterAndBoczneMenuWidth, 0);
		}

		[System.Diagnostics.DebuggerStepThrough]
		public static void PaintBackground(Form frm, Graphics g, Bitmap tlo, int SplitterAndBoczneMenuWidth, int topOffset)
		{
			// The gradient is painted only when topOffset is 0. With a nonzero offset, only the
			// bitmap is drawn, at that y.
			frm.SuspendLayout();

			if (topOffset == 0)
			{
				// The gradient area is at least 500x500, so small windows show only the top part
				// of a full-height gradient instead of squeezing it. For example, a 300x200 client
				// gets a 500x500 fill, clipped.
				Rectangle recEkran = new Rectangle(frm.ClientRectangle.X, frm.ClientRectangle.Y, (frm.ClientRectangle.Width < 500) ? 500 : frm.ClientRectangle.Width, (frm.ClientRectangle.Height < 500) ? 500 : frm.ClientRectangle.Height);
				
						Color kolor1 = KolorTlo1;
						Color kolor2 = KolorTlo2;
						Color kolor3 = KolorTlo3;
							g.SmoothingMode = SmoothingMode.AntiAlias;

						// Both brush colours are placeholders; the ColorBlend assigned below
						// replaces them.
						LinearGradientBrush brush = new LinearGradientBrush(recEkran, kolor1, kolor1, LinearGradientMode.Vertical);

						ColorBlend cblend = new ColorBlend(3);
						cblend.Colors = new Color[3] { kolor1, kolor2, kolor3 };
						// KolorTlo1 sits at the top, KolorTlo2 at 60% of the height and KolorTlo3
						// at the bottom.
						cblend.Positions = new float[3] { 0.0F, 0.6F, 1.0F };
						brush.InterpolationColors = cblend;
						g.FillRectangle(brush, recEkran);
						brush.Dispose();
				
			}

			if (tlo != null)
			{
				// The bitmap's left edge is clientWidth - 109 - bitmapWidth -
				// SplitterAndBoczneMenuWidth. For example, 1000 - 109 - 200 - 150 = 541, so the
				// image sits left of the side menu.
				g.DrawImage(tlo, new Point(frm.ClientRectangle.Width - 109 - tlo.Width - SplitterAndBoczneMenuWidth, topOffset));
			}

			frm.ResumeLayout();
		}

		/// <summary>
		/// Event handler for header cells. Blend is null, so the gradient from KolorTlo1 to
		/// KolorTlo3 uses a sigma bell with focus 0.7 and scale 0.95, and the text is drawn in
		/// KolorCiemny1, top-left aligned.
		/// </summary>
		public static void CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			ProgramVisualStyle.MalujKomorke(KolorCiemny1, KolorTlo1, KolorTlo3, null, 0.7F, 0.95F, sender, e);
		}

		public static void SetDataGridviewDefaultCellStyle(DataGridView dgw)
		{
			// Plain rows are near-white and alternating rows pure white. Both share the ribbon's
			// selected background as their selection colour, so selection looks the same on every
			// row.
			dgw.DefaultCellStyle.BackColor = Color.FromArgb(250, 255, 255);
			dgw.DefaultCellStyle.SelectionBackColor = mRibbon.RibbonColors.ReturnSelectedBackgroundColor()[0];
			dgw.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
			dgw.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.White;
			dgw.AlternatingRowsDefaultCellStyle.SelectionBackColor = dgw.DefaultCellStyle.SelectionBackColor;
			dgw.AlternatingRowsDefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
		}

		[System.Diagnostics.DebuggerStepThrough]
		public static void CellPaintingRibbon(object sender, DataGridViewCellPaintingEventArgs e)
		{
			// With a scheme other than the three below, the four colours stay Color.Empty and the
			// positions stay zero.
			Color[] cols = new Color[4];
			float[] pos = new float[4];
			System.Drawing.Drawing2D.ColorBlend cb = new System.Drawing.Drawing2D.ColorBlend();

			switch (mRibbon.RibbonControl.ColorScheme)
			{
				case mRibbon.ColorScheme.Blue:
					cols = new Color[] { Color.FromArgb(225, 234, 245), Color.FromArgb(209, 223, 240), Color.FromArgb(199, 216, 237), Color.FromArgb(231, 242, 255) };
					// The position 0.2 appears twice, which gives a hard edge at 20% of the height
					// between the second and third colours.
					pos = new float[] { 0.0F, 0.2F, 0.2F, 1.0F };
					break;
				case mRibbon.ColorScheme.Silver:
					cols = new Color[] { Color.FromArgb(210, 214, 221), Color.FromArgb(193, 198, 207), Color.FromArgb(180, 187, 197), Color.FromArgb(231, 240, 241) };
					pos = new float[] { 0.0F, 0.2F, 0.2F, 1.0F };
					break;
				case mRibbon.ColorScheme.Black:
					cols = new Color[] { mRibbon.RibbonControl.GetColor(1.025), mRibbon.RibbonControl.GetColor(1.0), mRibbon.RibbonControl.GetColor(0.975), mRibbon.RibbonControl.GetColor(1.075) };
					pos = new float[] { 0.0F, 0.2F, 0.2F, 1.0F };
					break;
			}

			cb.Colors = cols;
			cb.Positions = pos;

			// The blend overrides the transparent start and end colours, and the cell's own
			// alignment is passed on to the text layout.
			MalojKomorke(Color.Black, Color.Transparent, Color.Transparent, cb, 0, 0, sender, e, e.CellStyle.Alignment);
		}

		[System.Diagnostics.DebuggerStepThrough]
		public static void DrawText(ref Graphics g, string text, Color textColor, Rectangle _obszar, Font _czcionka)
		{
			// Defaults to middle-left alignment.
			ProgramVisualStyle.DrawText(ref g, text, textColor, _obszar, _czcionka, ContentAlignment.MiddleLeft);
		}

		/// <summary>
		/// Lines split on '\n' and segments split on '/'. "#47" becomes a literal slash only after
		/// splitting, so it never starts a new segment. Segments alternate between text and
		/// command. A line's first segment is text unless it begins with '/'.
		/// </summary>
		public static void DrawText(ref Graphics g, string text, Color textColor, Rectangle _obszar, Font _czcionka, ContentAlignment wyrownanie)
		{
			if (text != null && text.ToString().Length > 0)
			{
				List<string[]> linie = new List<string[]>();
				string[] lista = text.ToString().Split('\n');
				for (int i = 0; i < lista.Length; i++)
				{
					linie.Add(lista[i].Split('/'));
					for (int j = 0; j < linie[linie.Count - 1].Length; j++)
					{
						linie[linie.Count - 1][j] = linie[linie.Count - 1][j].Replace("#47", @"/");
					}
				}

				int ile_linii = linie.Count;

				bool mozliwa_komenda = false;
				int rysuj_ile_razy = 1;
				rysuj_ile_razy = 2;
				int przesuniecie_pozycji_x = 2;
				int przesuniecie_pozycji_y = 0;
				int index_y = 0;
				int suma_szerokosci = 0;

				string nppp = "";

				Brush pedzel = new SolidBrush(textColor);
				float poprawka_czcionki = _czcionka.Size; //wielkosc czcionki ulegnie zmianie wiêc zapamiêtuje j¹ jako poprawkê
				Font czcionkaPoprawiona = new Font(_czcionka.FontFamily, poprawka_czcionki, _czcionka.Style);

				// pionowe wyrownywanie tekstu
				int wysokosc_tekstu = (int)g.MeasureString(text.ToString(), _czcionka).Height;
				switch (wyrownanie)
				{
					case ContentAlignment.TopLeft:
					case ContentAlignment.TopCenter:
					case ContentAlignment.TopRight:
						index_y = 0;
						break;
					case ContentAlignment.MiddleCenter:
					case ContentAlignment.MiddleLeft:
					case ContentAlignment.MiddleRight:
						// Middle alignment centres the whole block. For example, an area 40 high
						// and text 20 high give index_y 10. Negative results are clamped to 0
						// below, so tall text starts at the top.
						index_y = ((_obszar.Height) - (wysokosc_tekstu)) / 2;
						break;
					case ContentAlignment.BottomLeft:
					case ContentAlignment.BottomCenter:
					case ContentAlignment.BottomRight:
						index_y = _obszar.Height - wysokosc_tekstu;
						break;
				}
				if (index_y < 0)
				{
					index_y = 0;
				}

				for (int in_row = 0; in_row < linie.Count; in_row++) //ile pó³ek 
				{
					// Each line gets two passes. Pass 1 only measures, accumulating the line's
					// width into przesuniecie_pozycji_x from a start of 2. Pass 2 places and draws
					// the text.
					for (int in_slash = 1; in_slash <= rysuj_ile_razy; in_slash++) //tekst z cieniem wiele razy
					{
						lista = linie[in_row];
						poprawka_czcionki = _czcionka.Size;
						przesuniecie_pozycji_y = 0;
						// Font size and vertical shift reset at the start of each pass, so a
						// command affects only later segments of the same line in that pass.
						czcionkaPoprawiona = new Font(_czcionka.FontFamily, poprawka_czcionki, _czcionka.Style);
						if (lista.Length > 0 && lista[0].Length > 0)
						{
							mozliwa_komenda = lista[0][0] == '/';//sprawdzanie mo¿liwoœci komendy dla wielkoœci lini
						}
						else
						{
							mozliwa_komenda = false;
						}

						if (in_slash == 2)
						{
							switch (wyrownanie)
							{
								case ContentAlignment.TopCenter:
								case ContentAlignment.MiddleCenter:
								case ContentAlignment.BottomCenter:
									// Centring uses the width measured in pass 1, which includes
									// the 2 px start. For example, area 100 and pass-1 end 62 give
									// (100 - 62) / 2 = 19. Right alignment gives 100 - 62 = 38,
									// and left alignment starts at 0.
									przesuniecie_pozycji_x = (_obszar.Width - przesuniecie_pozycji_x) / 2;
									break;
								case ContentAlignment.TopLeft:
								case ContentAlignment.MiddleLeft:
								case ContentAlignment.BottomLeft:
									przesuniecie_pozycji_x = 0;
									break;
								case ContentAlignment.TopRight:
								case ContentAlignment.MiddleRight:
								case ContentAlignment.BottomRight:
									przesuniecie_pozycji_x = _obszar.Width - przesuniecie_pozycji_x;
									break;
							}
						}

						for (int ix_lista = 0; ix_lista < lista.Length; ix_lista++)
						{ //tworzenie napisu i u¿ycie komend
							String sl = lista[ix_lista];
							if (mozliwa_komenda)
							{
								switch (sl)
								{
									// "w" uses a font at 0.8 size shifted down by 3/5 of the size;
									// at 10 pt that is an 8 pt font 6 px lower. Like "m", "k" and
									// "n", it also pulls the next text back 3 px.
									case "w":
										poprawka_czcionki = (float)(_czcionka.Size * 0.8);
										przesuniecie_pozycji_y = (int)(_czcionka.Size * 3f / 5f);
										przesuniecie_pozycji_x -= 3;
										break;
									case "m":
										poprawka_czcionki = (float)(_czcionka.Size);
										przesuniecie_pozycji_y = 0;
										przesuniecie_pozycji_x -= 3;
										break;
									// "k" uses a font at 0.8 size raised by 2/5 of the size; at 10
									// pt that is 4 px up.
									case "k":
										poprawka_czcionki = (float)(_czcionka.Size * 0.8);
										przesuniecie_pozycji_y = -(int)(_czcionka.Size * 2f / 5f);
										przesuniecie_pozycji_x -= 3;
										break;
									// "n" puts a literal '/' in front of the next text segment. It
									// edits the line's array in place only in pass 1, so pass 2
									// sees the slash once rather than twice.
									case "n":
										if (ix_lista + 1 < lista.Length)
										{
											if (in_slash == 1)
												lista[ix_lista + 1] = "/" + lista[ix_lista + 1];
											przesuniecie_pozycji_x -= 3;
										}
										break;
									// An unrecognised command is added to nppp, but the next text
									// segment replaces nppp, so it is never drawn.
									default:
										nppp = nppp + '/' + sl;
										break;
								}
								mozliwa_komenda = false;
								czcionkaPoprawiona = new Font(_czcionka.FontFamily, poprawka_czcionki, _czcionka.Style);
							}
							else
							{
								nppp = sl;
								mozliwa_komenda = true;

								Rectangle zalamanie = _obszar;
								zalamanie.X = zalamanie.X + przesuniecie_pozycji_x;
								zalamanie.Y = zalamanie.Y + index_y + przesuniecie_pozycji_y;
								// Only the last pass draws. The rectangle keeps the area's size
								// but is shifted, so long text wraps or clips inside it.
								if (in_slash == rysuj_ile_razy)
									g.DrawString(nppp, czcionkaPoprawiona, pedzel, zalamanie, StringFormat.GenericDefault);
								przesuniecie_pozycji_x = przesuniecie_pozycji_x + (int)g.MeasureString(nppp, czcionkaPoprawiona, zalamanie.Width).Width - suma_szerokosci;
							}
						}
					}

					przesuniecie_pozycji_x = 2; //przesuniêcie o 2 px w prawo ze wzglêdu na margines
					// Each following line moves down by the block height divided by the line
					// count, plus 2. For example, a 30 px block with 2 lines steps 17 px.
					index_y = index_y + wysokosc_tekstu / linie.Count + 2;
				}
			}
		}


		public static void MalujKomorke(Color textcolor, Color startcolor, Color endcolor, ColorBlend blend, float focus, float scale, object sender, DataGridViewCellPaintingEventArgs e)
		{
			// Fixed top-left alignment.
			ProgramVisualStyle.MalojKomorke(textcolor, startcolor, endcolor, blend, focus, scale, sender, e, DataGridViewContentAlignment.TopLeft);
		}

		[System.Diagnostics.DebuggerStepThrough]
		public static void MalojKomorke(Color textcolor, Color startcolor, Color endcolor, ColorBlend blend, float focus, float scale, object sender, DataGridViewCellPaintingEventArgs e, DataGridViewContentAlignment wyrownanie)
		{
			if (e.RowIndex == -1)
			{
				// Shifted up and left by 1, so the border's left and top lines fall on the edge
				// shared with the neighbouring header. The right and bottom lines fall on the
				// cell's last pixel column and row.
				Rectangle rec = new Rectangle(e.CellBounds.X - 1, e.CellBounds.Y - 1, e.CellBounds.Width, e.CellBounds.Height);
				LinearGradientBrush brush = new LinearGradientBrush(rec, startcolor, endcolor, LinearGradientMode.Vertical);

				if (blend != null)
				{
					// A blend replaces the start and end colours; without one, a sigma bell curve
					// with the given focus and scale shapes the gradient.
					brush.InterpolationColors = blend;
				}
				else
				{
					brush.SetSigmaBellShape(focus, scale);
				}

				e.Graphics.FillRectangle(brush, e.CellBounds);
				e.Graphics.DrawRectangle(new Pen(ProgramVisualStyle.KolorRamka1, 1), rec);

				Graphics g = e.Graphics;
				if (e.Value != null)
				{
					// The cast works because the two alignment enums share numeric values. NotSet
					// (0) matches no case in DrawText, so the text stays at the top.
					DrawText(ref g, e.Value.ToString(), textcolor, e.CellBounds, ((DataGridView)sender).ColumnHeadersDefaultCellStyle.Font, (ContentAlignment)wyrownanie);
				}
				// Setting Handled stops the grid from painting over the custom header.
				e.Handled = true;
			}
		}

		/// <summary>
		/// Header painter with its own text layout, using the system caption font family with
		/// optional bold. It splits only on '/' and counts '\n' lines only for vertical centring.
		/// </summary>
		public static void MalujKomorkeEx(Color textcolor, Color startcolor, Color endcolor, ColorBlend blend, float focus, float scale, bool bold, bool center, object sender, DataGridViewCellPaintingEventArgs e)
		{
			if (e.RowIndex == -1)
			{
				Rectangle rec = new Rectangle(e.CellBounds.X - 1, e.CellBounds.Y - 1, e.CellBounds.Width, e.CellBounds.Height);
				LinearGradientBrush brush = new LinearGradientBrush(rec, startcolor, endcolor, LinearGradientMode.Vertical);

				if (blend != null)
				{
					brush.InterpolationColors = blend;
				}
				else
				{
					brush.SetSigmaBellShape(focus, scale);
				}

				e.Graphics.FillRectangle(brush, e.CellBounds);
				e.Graphics.DrawRectangle(new Pen(ProgramVisualStyle.KolorRamka1, 1), rec);

				if (e.Value != null && e.Value.ToString().Length > 0)
				{

					String[] lista = e.Value.ToString().Split('\n');
					int ile_linii = lista.Length;
					lista = null;

					// Here the first segment counts as a command when the whole value starts with
					// '/'. In that case the empty segment before the first slash is the command,
					// and the next segment is drawn as text.
					bool mozliwa_komenda = e.Value.ToString()[0] == '/'; ;
					lista = e.Value.ToString().Split('/');
					int index_y = 0;
					int suma_szerokosci = 0;
					int suma_wysokosci = 0;
					Brush pedzel = new SolidBrush(textcolor);
					string czytany_napis = "";

					for (int in_slash = 1; in_slash <= 2; in_slash++)
					{
						float poprawka_czcionki = SystemFonts.CaptionFont.Size; //wielkosc czcionki ulegnie zmianie wiec zapamiêtuje j¹ jako poprawkê
						Font czcionkaPoprawiona;
						if (bold)
						{
							czcionkaPoprawiona = new Font(SystemFonts.CaptionFont.FontFamily, poprawka_czcionki, FontStyle.Bold);
						}
						else
						{
							czcionkaPoprawiona = new Font(SystemFonts.CaptionFont.FontFamily, poprawka_czcionki, FontStyle.Regular);
						}

						mozliwa_komenda = e.Value.ToString()[0] == '/';
						for (int ix_lista = 0; ix_lista < lista.Length; ix_lista++)
						{
							czytany_napis = lista[ix_lista];
							if (mozliwa_komenda)
							{
								switch (czytany_napis)
								{
									// Command sizes come from the grid's DefaultCellStyle font.
									// "w" is 0.75 size shifted down by 4/5 of the size, "k" is
									// full size raised by 1/5, and "m" resets both. Unknown
									// commands change nothing.
									case "w":
										poprawka_czcionki = (float)(((DataGridView)sender).DefaultCellStyle.Font.Size * 0.75);
										index_y = (int)(((DataGridView)sender).DefaultCellStyle.Font.Size * 4f / 5f);
										break;
									case "m": //rozmiar normalny
										poprawka_czcionki = (float)(((DataGridView)sender).DefaultCellStyle.Font.Size);
										index_y = 0;
										break;
									case "k":
										poprawka_czcionki = (float)(((DataGridView)sender).DefaultCellStyle.Font.Size);
										index_y = -(int)(((DataGridView)sender).DefaultCellStyle.Font.Size * 1f / 5f);
										break;
									case "n":
										if (ix_lista + 1 < lista.Length)
										{
											if (in_slash == 1)
												lista[ix_lista + 1] = "/" + lista[ix_lista + 1];
											// "n" prepends '/' to the next segment once, in pass
											// 1, and tightens the gap by 3 px.
											suma_szerokosci -= 3;
										}
										break;
									default:
										break;
								}
								mozliwa_komenda = false;
								if (bold)
								{
									czcionkaPoprawiona = new Font(SystemFonts.CaptionFont.FontFamily, poprawka_czcionki, FontStyle.Bold);
								}
								else
								{
									czcionkaPoprawiona = new Font(SystemFonts.CaptionFont.FontFamily, poprawka_czcionki, FontStyle.Regular);
								}
							}
							else
							{
								mozliwa_komenda = true;
								if (in_slash == 2)
								{
									RectangleF zalamanie = new RectangleF(e.CellBounds.X + suma_szerokosci, e.CellBounds.Y + suma_wysokosci + index_y, e.CellBounds.Width - suma_szerokosci, e.CellBounds.Height - suma_wysokosci - index_y);
									e.Graphics.DrawString(czytany_napis, czcionkaPoprawiona, pedzel, zalamanie, StringFormat.GenericDefault);
								}
								// Each text segment advances x by its measured width minus 2, in
								// both passes.
								suma_szerokosci = suma_szerokosci + ((int)e.Graphics.MeasureString(czytany_napis, czcionkaPoprawiona).Width - 2);
							}
						}
						// After the measuring pass, x becomes the centring start (cell width minus
						// total, halved) or a 3 px margin. The vertical start is half the space
						// left by "A"-height lines; for example, a 40 px cell with 2 lines of 15
						// px starts at 5.
						if (in_slash == 1)
						{
							if (center)
							{
								Rectangle zalamanie = e.CellBounds;//centrowanie tekstu !!!
								suma_szerokosci = (zalamanie.Width - suma_szerokosci) / 2;
							}
							else
							{
								suma_szerokosci = 3;
							}
							suma_wysokosci = (e.CellBounds.Height - (int)e.Graphics.MeasureString("A", czcionkaPoprawiona).Height * ile_linii) / 2; //trzeba obliczyæ pozycje pionow¹ tekstu -> pionowe centrowanie
							// Clears any shift left by a command in pass 1, so pass 2 starts
							// level.
							index_y = 0;
						}
					}
				}
				e.Handled = true;
			}
		}

		/// <summary>
		/// Draws black text across the current clip bounds of the Graphics.
		/// </summary>
		public static void DrawString(ref Graphics g, string tekst, Font czcionka)
		{
			g.DrawString(tekst, czcionka, Brushes.Black, g.ClipBounds);
		}

}
	#endregion
