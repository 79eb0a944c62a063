/*
 * Builds a report definition as a tree of Rdl objects and serializes it to XML in a MemoryStream.
 * Tworz resets the vertical cursor Top and asks CreateRaport for the root. CreateRaport descends
 * through virtual CreateX methods, and each one builds one element from what its children return,
 * so a subclass can replace any level by overriding it. Static fields hold the page geometry, the
 * style defaults used by CreateStyle, the cursor Top, a name counter and a list of embedded
 * images, all shared by every instance. Tables and matrices add their row heights to Top after
 * they are built, so items must be created in page order.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using System.IO;

using System.Reflection;
using System.Drawing;
using Rdl;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Zen.Barcode;
using System.Drawing.Imaging;
using System.Drawing.Text;
using ICSharpCode.SharpZipLib.Zip;
using MeterReader;
using VistaStyleProgressBar;
using System.Linq;
using PAT;

/// <summary>
/// Most Rdl elements built here carry an Items array paired with an ItemsElementName array. Entry i
/// of the second names the XML element written for entry i of the first. Both arrays must keep the
/// same length and order whenever an item is added, removed or made conditional. Every method that
/// builds such an element fills both from parallel lists or literals in the same order.
/// </summary>
public class Report
{
	/// <summary>
	/// Page width in millimetres. It is written as both the report Width and PageWidth, and
	/// CreateSubreport takes 10 off it, giving a 200 mm subreport.
	/// </summary>
	private static int szerokosc_strony = 210;
	/// <summary>
	/// Page height in millimetres. CreateBody subtracts the page header and footer heights from it,
	/// so the body is 297 - 17 - 5 = 275 mm tall.
	/// </summary>
	private static int wysokosc_strony = 297;
	/// <summary>
	/// Margins in millimetres, copied into the report as strings of the form "&lt;n&gt;mm".
	/// </summary>
	private static int margines_top = 10;
	private static int margines_left = 10;
	private static int margines_right = 10;
	/// <summary>
	/// CreateRaport does not write this value as it stands: it adds 20 and emits 30mm as the bottom
	/// margin.
	/// </summary>
	private static int margines_bottom = 10;

	/// <summary>
	/// Height of the page header band in millimetres. CreatePageHeader writes it, and CreateBody
	/// subtracts it from the page height.
	/// </summary>
	protected static int wysokosc_naglowka_strony = 17;
	/// <summary>
	/// Height of the page footer band in millimetres. CreatePageFooter writes it, and CreateBody
	/// subtracts it from the page height.
	/// </summary>
	protected static int wysokosc_stopki_strony = 5;
	/// <summary>
	/// Vertical cursor in millimetres, shared by every instance. Tworz sets it to 0. CreateTable,
	/// CreateMatrix and CreateMatrixCornerTable add their accumulated wielkosc after building, and
	/// the AddHeight variants of textboxes and rectangles add the item height. Whatever is built
	/// next therefore reads a larger value and is placed below.
	/// </summary>
	protected static int Top = 0;

	/// <summary>
	/// Height in millimetres of every table and matrix row built here. Each row builder also adds
	/// it to wielkosc, so the cursor can move past the finished table.
	/// </summary>
	protected int wysokosc_wiersza = 1;
	protected int wysokosc_naglowka = 1;
	/// <summary>
	/// Backs Numeracja_Komorek. It is private and static, and only that getter changes it. Tworz
	/// does not reset it, so generated names keep counting upward across reports built in one
	/// process.
	/// </summary>
	private static int numeracjakomorek = 0;

	/// <summary>
	/// Height in millimetres gathered while one table or matrix is built. CreateTable starts it at
	/// 0 and CreateMatrix at 4. Every row builder adds Wysokosc_Wiersza, and the total is then
	/// added to Top.
	/// </summary>
	protected int wielkosc;

	/// <summary>
	/// Defaults that CreateStyle substitutes for any null argument. They are public and static, so
	/// changing one affects every style created afterwards in the process.
	/// </summary>
	public static string FontFamily = "Arial";
	public static string BackgroundColor = "White";
	public static string TextAlign = "Left";
	public static string FontWeight = "Normal";
	public static string FontStyle = "Normal";
	public static string TextColor = "Black";
	public static string SilverColor = "Silver";
	public static string VerticalAlign = "Middle";
	public static string TextDecoration = "None";
	/// <summary>
	/// Default WritingMode value; lr-tb lays text out left to right, then top to bottom.
	/// </summary>
	public static string VritingMode = "lr-tb";
	/// <summary>
	/// Default font size. It is emitted with a pt suffix, so 8 becomes "8pt".
	/// </summary>
	public static int FontSize = 8;
	/// <summary>
	/// Default padding in points. The CreateStyle overloads that take no explicit padding apply it
	/// to all four sides.
	/// </summary>
	public static int padding = 2;

	/// <summary>
	/// When true, CreateObrazekZPliku runs images loaded from files through MakeGrayscale3 before
	/// embedding them.
	/// </summary>
	public static bool czy_czarno_bialy = false;
	public static bool PrintLastMeasurementOrder = false;
	/// <summary>
	/// When true, CreateRaport adds an EmbeddedImages section. CreateBody also adds a body style
	/// whose background points at the embedded image named demo.
	/// </summary>
	public static bool demo = true;
	public static bool cz_podzial_strony = true;

	/// <summary>
	/// Every read returns a new name and advances the shared counter, so using the property twice
	/// gives two different names. If the counter is 5, two reads yield komorka5 and then komorka6.
	/// Callers prefix the result, which keeps generated item names distinct within a report.
	/// </summary>
	protected virtual string Numeracja_Komorek
	{
		get
		{
			int ret = numeracjakomorek;
			numeracjakomorek += 1;
			return "komorka" + ret.ToString();
		}
	}

	/// <summary>
	/// Row builders read the height through Wysokosc_Wiersza, both to add it to wielkosc and to
	/// write the row's Height string.
	/// </summary>
	protected int Wysokosc_Wiersza { get { return wysokosc_wiersza; } }
	protected int Wysokosc_Naglowka { get { return wysokosc_naglowka; } }

	/// <summary>
	/// Named images to embed alongside the optional demo image. CreateEmbeddedImages reads this
	/// list after the body has been built, so entries added while report items are created end up
	/// in the same report. An Image item refers to one of them by passing its Name as the value to
	/// CreateImage.
	/// </summary>
	protected static List<EmbeddedImageType> lista_wewnetrznych_obrazkow = new List<EmbeddedImageType>();

	///----------------------------------------------------------------------------------
	public static System.IO.MemoryStream Tworz()
	{
		// Ogolny kod do sterowania w jaki sposob zrobiony bedzie raport
		MemoryStream ret = new MemoryStream();
		// Tworz instantiates the base Report itself, so only the layout defined in this class is
		// produced through this entry point. It returns the filled stream, or null when
		// CreateRaport gives null or any step throws.
		XmlSerializer xs = new XmlSerializer(typeof(Rdl.Report));
		try
		{
			// Top lives in a static field and still holds the previous report's final position. It
			// must start at 0 because every positioned item reads it.
			Top = 0;
			Report r = new Report();
			Rdl.Report rdl = r.CreateRaport();
			if (rdl != null)
			{
				// Serialize leaves the stream position at the end of the written XML, so a caller
				// must set Position to 0 before reading the result.
				xs.Serialize(ret, rdl);
			}
			else
			{
				return null;
			}
		}
		catch (Exception e)
		{
			// A failure is logged and Application.Exit is called. This method still returns null
			// to its caller.
			Logger.LogError(e);
			Application.Exit();
			return null;
		}
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.Report CreateRaport()
	{
		// The bottom margin is the configured margin plus 20. With margines_bottom = 10 it is
		// written as 30mm.
		int se_body_content_height = margines_bottom + 20;

		Rdl.Report ret = new Rdl.Report();

		List<object> items = new List<object>();
		List<ItemsChoiceType37> itemsE = new List<ItemsChoiceType37>();

		// Body is built before EmbeddedImages, and that order matters. Building the body runs the
		// table and matrix builders that move Top. Anything added to lista_wewnetrznych_obrazkow
		// during that work is collected only because CreateEmbeddedImages runs afterwards.
		items.Add(CreateDataSources()); itemsE.Add(ItemsChoiceType37.DataSources);
		items.Add(CreateBody()); itemsE.Add(ItemsChoiceType37.Body);
		items.Add(CreateDataSets()); itemsE.Add(ItemsChoiceType37.DataSets);

		// Width is set to the full page width, 210mm, the same as PageWidth.
		items.Add(szerokosc_strony + "mm"); itemsE.Add(ItemsChoiceType37.Width);
		items.Add(szerokosc_strony + "mm"); itemsE.Add(ItemsChoiceType37.PageWidth);
		items.Add(wysokosc_strony + "mm"); itemsE.Add(ItemsChoiceType37.PageHeight);
		items.Add(margines_left + "mm"); itemsE.Add(ItemsChoiceType37.LeftMargin);
		items.Add(margines_right + "mm"); itemsE.Add(ItemsChoiceType37.RightMargin);
		items.Add(margines_top + "mm"); itemsE.Add(ItemsChoiceType37.TopMargin);
		items.Add(se_body_content_height + "mm"); itemsE.Add(ItemsChoiceType37.BottomMargin);

		items.Add(CreatePageFooter()); itemsE.Add(ItemsChoiceType37.PageFooter);

		// When demo is false, no EmbeddedImages element is written. Images queued in
		// lista_wewnetrznych_obrazkow are then not embedded in the report.
		if (demo)
		{
			items.Add(CreateEmbeddedImages());
			itemsE.Add(ItemsChoiceType37.EmbeddedImages);
		}

		// Both lists grew in step, so their arrays line up index for index as the serializer
		// expects.
		ret.Items = items.ToArray();
		ret.ItemsElementName = itemsE.ToArray();
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.FiltersType CreateFilters()
	{
		// Wraps the single filter from CreateFilter in a Filters element. Overriding CreateFilter,
		// CreateFilterExpression, CreateFilterOperator or CreateFilterValues changes it piece by
		// piece.
		Rdl.FiltersType ret;
		ret = new FiltersType();
		ret.Filter = new FilterType[]
            {
                CreateFilter()
            };

		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.FilterType CreateFilter()
	{
		// A filter's Items hold the expression, the operator and the values, in that order. Here
		// it keeps rows whose R00_DataType field equals the value from CreateFilterValues.
		FilterType ret = new FilterType();
		object item1 = CreateFilterExpression();
		FilterTypeOperator item2 = CreateFilterOperator();
		object item3 = CreateFilterValues();
		ret.Items = new object[]
            {
                item1, item2, item3
            };

		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual string CreateFilterExpression()
	{
		// A leading = marks an expression in the report language, so this reads the R00_DataType
		// field of the current row rather than a literal string.
		return "=Fields!R00_DataType.Value";
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.FilterTypeOperator CreateFilterOperator()
	{
		return FilterTypeOperator.Equal;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.FilterValuesType CreateFilterValues()
	{
		// Supplies the single value compared with the expression from CreateFilterExpression.
		Rdl.FilterValuesType ret;
		ret = new FilterValuesType();
		string[] filterValue1 = { "T1" };
		ret.FilterValue = filterValue1;

		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.PageHeaderFooterType CreatePageHeader()
	{
		// Page header band, wysokosc_naglowka_strony (17 mm) high. It is printed on the first and
		// last pages as well as the others, and holds the items from CreateHeaderReportItems.
		PageHeaderFooterType pht = new PageHeaderFooterType();
		pht.Items = new object[]
        {
            CreateHeaderReportItems(),
            Report.wysokosc_naglowka_strony + "mm",
			true, //PrintOnFirstPage
			true  //PrintOnLastPage

		};
		pht.ItemsElementName = new ItemsChoiceType34[]
        {
            ItemsChoiceType34.ReportItems,
            ItemsChoiceType34.Height,
			ItemsChoiceType34.PrintOnFirstPage,
			ItemsChoiceType34.PrintOnLastPage
		};


		return pht;
	}

	///----------------------------------------------------------------------------------

	///
	protected virtual Rdl.ReportItemsType CreateHeaderReportItems()
	{
		// The header holds one line at 0 mm from the band's top, built by CreateLine.
		ReportItemsType rit = new ReportItemsType();
		rit.Items = new object[]
        {
             CreateLine(0)
        };
		return rit;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.PageHeaderFooterType CreatePageFooter()
	{
		// Page footer band, wysokosc_stopki_strony (5 mm) high. It is printed on every page
		// including the first and last, and holds the items from CreateFooterReportItems.
		PageHeaderFooterType pht = new PageHeaderFooterType();
		pht.Items = new object[]
        {
            CreateFooterReportItems(),
            Report.wysokosc_stopki_strony + "mm",
			true, //PrintOnFirstPage
			true  //PrintOnLastPage
		};
		pht.ItemsElementName = new ItemsChoiceType34[]
        {
            ItemsChoiceType34.ReportItems,
            ItemsChoiceType34.Height,
			ItemsChoiceType34.PrintOnFirstPage,
			ItemsChoiceType34.PrintOnLastPage
		};

		return pht;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.ReportItemsType CreateFooterReportItems()
	{
		ReportItemsType retItem = new ReportItemsType();

		var bstyle = new Styl(false);

		// FontWeight is set to Normal on the Styl object before ToStyl turns it into the textbox
		// style.
		bstyle.FontWeight = "Normal";

		// A single textbox 2 mm from the left, 92 mm wide and 7 mm tall, with CanGrow on. Its text
		// joins the string read under N00/CreatedIn, Program.ProgramName, " v. " and
		// Program.Version.
		var footers = new List<object>
		{
			CreateTextbox(Program.lang.langfile.ReadString("N00", "CreatedIn", "") + Program.ProgramName + " v. " + Program.Version, 2, 0, 92, 7, true, bstyle.ToStyl())
		};

		retItem.Items = footers.ToArray();
		
		return retItem;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.EmbeddedImagesType CreateEmbeddedImages()
	{
		// Collects the images to embed. The demo image comes first when Program.Demo is set, then
		// every entry of lista_wewnetrznych_obrazkow in insertion order.
		Rdl.EmbeddedImagesType structure = new EmbeddedImagesType();
		List<EmbeddedImageType> obrazki = new List<EmbeddedImageType>();
		// Program.Demo decides whether the demo image is added here, while the static demo field
		// decided whether this method runs at all. Both must be true for the embedded image named
		// by CreateBodyBackgroundImage to exist.
		if (Program.Demo)
		{
			obrazki.Add(CreateDemoEmbeddedImage());
		}

		// ToArray takes the list's entries as they are now, so items appended to the shared list
		// later do not enter this report.
		obrazki.AddRange(lista_wewnetrznych_obrazkow.ToArray());

		// With nothing to embed, the method returns null instead of an empty EmbeddedImages
		// element.
		if (obrazki.Count == 0) return null;

		structure.EmbeddedImage = obrazki.ToArray();
		return structure;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.EmbeddedImageType CreateDemoEmbeddedImage()
	{
		// Embeds the DEMO.png resource under the name demo, as base64 PNG data with its MIME type.
		Rdl.EmbeddedImageType structure = new EmbeddedImageType();
		// This name must equal embeddedImageName in CreateBodyBackgroundImage, which looks the
		// image up by name.
		structure.Name = "demo";
		String mime_type = "image/png";
		structure.Items = new object[2] { CreateObrazekDemo(), mime_type };
		structure.ItemsElementName = new ItemsChoiceType35[2] { ItemsChoiceType35.ImageData, ItemsChoiceType35.MIMEType };
		return structure;
	}

	///--------------------------------------------------------------------------------
	private string CreateObrazekDemo()
	{
		// Pobranie wewnetrznego obrazka
		System.Reflection.Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
		System.IO.Stream stream = null;
		// Takes the first manifest resource whose name contains DEMO.png. A substring match is
		// used because manifest resource names carry namespace and folder prefixes.
		foreach (string s in a.GetManifestResourceNames())
		{
			if (s.Contains("DEMO.png"))
			{
				stream = a.GetManifestResourceStream(s);
				break;
			}
		}

		// The whole resource is read into one buffer sized from the stream length. It is then
		// turned into base64 text, the form ImageData takes in the report XML.
		byte[] buffer = new byte[stream.Length];
		stream.Read(buffer, 0, (int)stream.Length);
		string imageDataSrc = Convert.ToBase64String(buffer);
		return imageDataSrc;
	}

	///----------------------------------------------------------------------------------   
	protected virtual Rdl.EmbeddedImageType CreateEmbeddedImage(string numer_raportu, string nazwa, string symbol, int wysokosc, int szerokosc, float fontSize)
	{
		// Renders symbol as vertical text through CreateObrazekZTekstu and embeds the PNG under
		// nazwa. An Image item shows it by passing the same nazwa to CreateImage.
		Rdl.EmbeddedImageType structure = new EmbeddedImageType();
		structure.Name = nazwa;
		String mime_type = "image/png";
		structure.Items = new object[2] { CreateObrazekZTekstu(nazwa, symbol, wysokosc, szerokosc, fontSize), mime_type };
		structure.ItemsElementName = new ItemsChoiceType35[2] { ItemsChoiceType35.ImageData, ItemsChoiceType35.MIMEType };

		return structure;
	}

	///----------------------------------------------------------------------------------   
	protected virtual Rdl.EmbeddedImageType CreateEmbeddedImage(string sciezka_do_pliku, string nazwa)
	{
		// Loads the file at sciezka_do_pliku through CreateObrazekZPliku and embeds it as PNG
		// under nazwa. The image is grey if czy_czarno_bialy is set, and a blank 10x10 image if
		// the file is missing.
		Rdl.EmbeddedImageType structure = new EmbeddedImageType();
		structure.Name = nazwa;
		String mime_type = "image/png";
		structure.Items = new object[2] { CreateObrazekZPliku(sciezka_do_pliku), mime_type };
		structure.ItemsElementName = new ItemsChoiceType35[2] { ItemsChoiceType35.ImageData, ItemsChoiceType35.MIMEType };

		return structure;
	}

	///----------------------------------------------------------------------------------
	/// Zwraca obraz z podanego tekstu - najlepiej, zeby rozmiar postral sie ze standardowym
	/// Rozmiarem rozpoznawalnym przez TextRenderer.MeasureText
	/// Parametry wysokosc i szerokosc maja wartosci w mm dlatego ze premnazam je przez wartosc rozdzielczosci
	/// 
	/// Klasy powiązane do rysowania tekstu:
	/// Graphics.DrawString        `-- wrong orientation (flipped upside-down)
	/// TextRenderer.MeasureText   `-- wrong font (twice too tall and much wider)
	/// TextRenderer.DrawText      `-- vertical font only(TextRenderer.RotateText == false) and non transparent background
	/// TextRenderer.RotateText    `-- vertical font only(TextRenderer.DrawText  == false) and invisible
	/// 
	public static Image CreatePngFromText(string symbol, int wysokosc, int szerokosc, float fontSize, bool pionowo)
	{
		// Sizes given in millimetres are scaled by 6 to pixels, and the font size with them. For
		// example, wysokosc 20, szerokosc 10 and fontSize 8 become 120, 60 and 48.
		fontSize *= 6;
		wysokosc *= 6;
		szerokosc *= 6;

		#region normalny tekst
		Font txt_font = new Font(ProgramVisualStyle.DefaultReportFontFamily, fontSize, System.Drawing.FontStyle.Bold);


		string symbol2 = Napisy.BezFormatowania(symbol, "/n", "");
		Size len_pool = TextRenderer.MeasureText(symbol2, txt_font, new Size(szerokosc, int.MaxValue), TextFormatFlags.Default);
		float height_need = len_pool.Height * 3;

		// The working bitmap is three times the height measured for symbol inside the scaled box,
		// and the text is drawn centred in that taller rectangle.
		Size len = TextRenderer.MeasureText(symbol, txt_font, new Size(szerokosc, wysokosc), TextFormatFlags.Default);
		height_need = len.Height * 3;

		Image img;
		// The 32-bit ARGB format keeps an alpha channel, so untouched pixels stay transparent in
		// the saved PNG.
		img = new Bitmap(szerokosc, (int)height_need, PixelFormat.Format32bppArgb);
		Graphics g;
		g = Graphics.FromImage(img);

		Rectangle rect = new Rectangle(0, 0, szerokosc, (int)height_need);
		Brush bckgroundBrush = new SolidBrush(Color.Transparent);
		// On a new bitmap every pixel starts fully transparent, and filling with Color.Transparent
		// keeps it so. Only the glyphs drawn afterwards become opaque.
		g.FillRectangle(bckgroundBrush, g.VisibleClipBounds);


		// SingleBitPerPixel draws glyphs without anti-aliasing. Edge pixels are either black or
		// left transparent, with no half-transparent fringe.
		g.TextRenderingHint = TextRenderingHint.SingleBitPerPixel;
		g.SmoothingMode = SmoothingMode.HighQuality;

		ProgramVisualStyle.DrawText(ref g, symbol, Color.Black, rect, txt_font, ContentAlignment.MiddleCenter);
		#endregion

		// For vertical text a second bitmap is made with its sides swapped, wysokosc wide and
		// szerokosc - 3 tall. With the values above that is 120 by 57 pixels.
		if (pionowo)
		{
			Image output;
			Graphics gg;

			int width = TextRenderer.MeasureText(symbol, txt_font, new Size(szerokosc, (int)height_need), TextFormatFlags.Default).Width;

			//rotating vertical text
			output = new Bitmap(wysokosc, szerokosc - 3, PixelFormat.Format32bppArgb);



			gg = Graphics.FromImage(output);
			gg.FillRectangle(bckgroundBrush, gg.VisibleClipBounds);
			gg.TextRenderingHint = TextRenderingHint.SingleBitPerPixel;
			rect = new Rectangle(3, 0, szerokosc, wysokosc);
			// RotateTransform prepends by default, so a point is first rotated 270 degrees, taking
			// (x, y) to (y, -x), and then shifted down by szerokosc, giving (y, szerokosc - x).
			// Text therefore runs from bottom to top. The rectangle's left offset of 3 puts the
			// start of the text at y = szerokosc - 3, the bottom edge of the output.
			gg.TranslateTransform(0, szerokosc, System.Drawing.Drawing2D.MatrixOrder.Append);
			gg.RotateTransform(270);

			// The rotated text uses a font one point larger than the horizontal pass and is
			// aligned top left rather than centred.
			txt_font = new Font(ProgramVisualStyle.DefaultReportFontFamily, fontSize + 1, System.Drawing.FontStyle.Bold);
			ProgramVisualStyle.DrawText(ref gg, symbol, Color.Black, rect, txt_font, ContentAlignment.TopLeft);

			return output;
		}
		else
		{
			return img;
		}
	}

	///----------------------------------------------------------------------------------
	private string CreateObrazekZPliku(string sciezka)
	{
		Image obraz = null;
		// Both branches fall back to a blank 10x10 bitmap when the file does not exist, so a
		// missing picture still yields valid PNG data.
		if (czy_czarno_bialy)
		{
			if (File.Exists(sciezka))
				obraz = MakeGrayscale3(new Bitmap(sciezka));
			else
				obraz = new Bitmap(10, 10);//Kategoria/1.png nie istnieje np.
		}
		else
		{
			if (File.Exists(sciezka))
				obraz = new Bitmap(sciezka);
			else
				obraz = new Bitmap(10, 10);//Kategoria/1.png nie istnieje np.
		}

		// The image is written as PNG into memory, then read back as base64 text for ImageData.
		System.IO.Stream stream = new System.IO.MemoryStream();
		obraz.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
		// Save leaves the stream at its end. Without rewinding, Read would start past the data and
		// fill the buffer with nothing.
		stream.Position = 0;
		byte[] buffer = new byte[stream.Length];
		stream.Read(buffer, 0, (int)stream.Length);
		string imageDataSource = Convert.ToBase64String(buffer);
		return imageDataSource;

	}

	///----------------------------------------------------------------------------------
	///
	public static Bitmap MakeGrayscale3(Bitmap original)
	{
		//create a blank bitmap the same size as original
		Bitmap newBitmap = new Bitmap(original.Width, original.Height);

		//get a graphics object from the new image
		Graphics g = Graphics.FromImage(newBitmap);

		//create the grayscale ColorMatrix
		ColorMatrix colorMatrix = new ColorMatrix(
		   new float[][] 
          {
             new float[] {.3f, .3f, .3f, 0, 0},
             new float[] {.59f, .59f, .59f, 0, 0},
             new float[] {.11f, .11f, .11f, 0, 0},
             new float[] {0, 0, 0, 1, 0},
             new float[] {0, 0, 0, 0, 1}
          });

		//create some image attributes
		ImageAttributes attributes = new ImageAttributes();

		//set the color matrix attribute
		attributes.SetColorMatrix(colorMatrix);

		//draw the original image on the new image
		//using the grayscale color matrix
		g.DrawImage(original, new Rectangle(0, 0, original.Width, original.Height),
		   0, 0, original.Width, original.Height, GraphicsUnit.Pixel, attributes);

		//dispose the Graphics object
		g.Dispose();

		// newBitmap was drawn through a colour matrix whose first three rows give R, G and B the
		// same value, 0.3R + 0.59G + 0.11B, while alpha passes through unchanged. For example,
		// pure red (255, 0, 0) becomes grey of about (76, 76, 76).
		return newBitmap;
	}

	///----------------------------------------------------------------------------------
	///
	private string CreateObrazekZTekstu(string nazwa, string symbol, int wysokosc, int szerokosc, float fontSize)
	{
		// Draws symbol vertically, then encodes the bitmap as base64 PNG the same way
		// CreateObrazekZPliku does, rewinding the stream before reading it.
		Image obraz = CreatePngFromText(symbol, wysokosc, szerokosc, fontSize, true);

		System.IO.Stream stream = new System.IO.MemoryStream();
		obraz.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
		stream.Position = 0;
		byte[] buffer = new byte[stream.Length];
		stream.Read(buffer, 0, (int)stream.Length);
		string imageDataSource = Convert.ToBase64String(buffer);
		return imageDataSource;
	}

	/////---------------------------------------------------------------------------------
	protected virtual Rdl.DataSourcesType CreateDataSources()
	{
		Rdl.DataSourcesType structure = new DataSourcesType();
		structure.DataSource = new DataSourceType[]
            {
                CreateDataSource()	
            };
		return structure;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.DataSourceType CreateDataSource()
	{
		Rdl.DataSourceType structure = new DataSourceType();
		// CreateQuery refers to the data source by the name DummyDataSource, so renaming one
		// requires renaming the other.
		structure.Name = "DummyDataSource";
		object[] items = new object[1]
        {
            CreateConnectionProperties()
        };
		structure.Items = items;
		return structure;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.ConnectionPropertiesType CreateConnectionProperties()
	{
		Rdl.ConnectionPropertiesType structure = new ConnectionPropertiesType();
		// The connect string is empty and the data provider is SQL. The dataset built on this
		// source also has an empty command text, so no query text is supplied.
		object[] items = new object[2]
        {
            "",
            "SQL"
        };
		ItemsChoiceType[] itemsE = new ItemsChoiceType[2]
        {
            ItemsChoiceType.ConnectString,
            ItemsChoiceType.DataProvider
        };
		structure.Items = items;
		structure.ItemsElementName = itemsE;
		return structure;
	}

	/////---------------------------------------------------------------------------------
	protected virtual Rdl.DataSetsType CreateDataSets()
	{
		Rdl.DataSetsType structure = new DataSetsType();
		structure.DataSet = new DataSetType[]
            {
                CreateDataSet()
            };
		return structure;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.DataSetType CreateDataSet()
	{
		Rdl.DataSetType ret = new DataSetType();
		// CreateTable, CreateMatrixCornerTable and CreateMatrixDataSetName all refer to the
		// dataset by the name DummyDataSet.
		ret.Name = "DummyDataSet";
		object[] items = new object[2]
        {
            CreateQuery(),
            CreateFields()
        };
		ret.Items = items;
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.QueryType CreateQuery()
	{
		// The query items are the data source name and then the command text, matched to their
		// element names by position.
		Rdl.QueryType structure = new QueryType();
		object[] items = new object[2]
        {
            "DummyDataSource",
            ""
        };
		ItemsChoiceType2[] itemsE = new ItemsChoiceType2[2]
        {
            ItemsChoiceType2.DataSourceName,
            ItemsChoiceType2.CommandText
        };
		structure.Items = items;
		structure.ItemsElementName = itemsE;
		return structure;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.FieldsType CreateFields()
	{
		Rdl.FieldsType structure = new FieldsType();
		// A single field. CreateField uses the same string as both the field name and its
		// DataField.
		structure.Field = new FieldType[] { CreateField("aaaa") };
		return structure;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.FieldType CreateField(string fieldName)
	{

		Rdl.FieldType ret = new FieldType();
		ret.Name = fieldName;
		object[] items = new object[]
        {
            fieldName
        };
		ret.Items = items;

		ItemsChoiceType1[] itemsE = new ItemsChoiceType1[]
        {
            ItemsChoiceType1.DataField
        };

		ret.ItemsElementName = itemsE;
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.BodyType CreateBody()
	{
		// The body holds the report items and a fixed height. A background style is appended only
		// in demo mode, with a matching element name.
		BodyType ret = new BodyType();
		List<object> items = new List<object>();
		List<ItemsChoiceType30> itemsE = new List<ItemsChoiceType30>();

		items.Add(CreateReportItems());
		itemsE.Add(ItemsChoiceType30.ReportItems);

		// With the default sizes this is 275mm: the page height minus the page header and footer
		// heights.
		items.Add((wysokosc_strony - wysokosc_naglowka_strony - wysokosc_stopki_strony) + "mm");
		itemsE.Add(ItemsChoiceType30.Height);

		if (demo)
		{
			Rdl.StyleType elem_se_style = CreateBodyStyle();
			items.Add(elem_se_style);
			itemsE.Add(ItemsChoiceType30.Style);
		}

		ret.Items = items.ToArray();
		ret.ItemsElementName = itemsE.ToArray();

		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.StyleType CreateBodyStyle()
	{
		// A style with one entry, the background image from CreateBodyBackgroundImage.
		Rdl.StyleType structure = new StyleType();
		structure.Items = new object[]
            {
                CreateBodyBackgroundImage()
            };
		structure.ItemsElementName = new ItemsChoiceType5[]
            {
                ItemsChoiceType5.BackgroundImage
            };

		return structure;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.BackgroundImageType CreateBodyBackgroundImage()
	{
		// The background comes from an embedded image. Its items are the MIME type, Source set to
		// Embedded, and the image name as Value, listed in that order with matching element names.
		String mimeType = "image/png";
		Rdl.BackgroundImageTypeSource backgroundSource = BackgroundImageTypeSource.Embedded;
		// Must equal the Name set in CreateDemoEmbeddedImage, or the background refers to an image
		// that is not embedded.
		String embeddedImageName = "demo";
		Rdl.BackgroundImageType structure = new BackgroundImageType();
		structure.Items = new object[]
            {
                mimeType,
                backgroundSource,
                embeddedImageName
            };
		structure.ItemsElementName = new ItemsChoiceType4[]
            {
                ItemsChoiceType4.MIMEType,
                ItemsChoiceType4.Source,
                ItemsChoiceType4.Value
            };;

		return structure;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.ReportItemsType CreateReportItems()
	{
		// The body's items come from CreateItems, which is public and virtual so a derived layout
		// can list its own tables, textboxes and rectangles.
		Rdl.ReportItemsType ret = new ReportItemsType();
		object[] wszystkie = CreateItems();
		ret.Items = wszystkie;
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	public virtual object[] CreateItems()
	{
		// The base layout has one table. Each element is built at the moment it is added, so a
		// later element sees the Top left by earlier ones.
		List<object> elementy = new List<object>();
		elementy.Add(CreateTable());

		return elementy.ToArray();
	}

	///- ---------------------------------------------------------------------------------
	///
	public virtual Rdl.TableType CreateTable()
	{
		// wielkosc restarts at 0. The header, details and footer row builders called below each
		// add Wysokosc_Wiersza to it.
		wielkosc = 0;
		Rdl.TableType ret = new TableType();
		// The name takes the next counter value, so each table built gets a distinct name.
		ret.Name = "Tabela_" + Numeracja_Komorek;
		// Array elements are evaluated left to right, so the column and row builders run before
		// Top is read for this table's position. The table sits 2 mm from the left and is 150 mm
		// wide.
		object[] items = new object[]
        {
            CreateTableColumns(),
            CreateTableHeader(),
            CreateTableDetails(),
            CreateTableFooter(),
            "DummyDataSet",
			Top + "mm",
			2 + "mm",
			150 + "mm"
        };
		ret.Items = items;
		ret.ItemsElementName = new ItemsChoiceType21[]
        {
            ItemsChoiceType21.TableColumns,
            ItemsChoiceType21.Header,
            ItemsChoiceType21.Details,
            ItemsChoiceType21.Footer,
            ItemsChoiceType21.DataSetName,
			ItemsChoiceType21.Top,
			ItemsChoiceType21.Left,
			ItemsChoiceType21.Width
        };

		// Moves the cursor below this table. With one header, one detail and one footer row of 1
		// mm each, Top grows by 3.
		Top += wielkosc;

		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual  Rdl.TableColumnsType CreateTableColumns()
	{
		// A single column 10 mm wide.
		Rdl.TableColumnsType ret = new TableColumnsType();
		ret.TableColumn = new TableColumnType[1] { CreateTableColumn(10) };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual  Rdl.TableColumnType CreateTableColumn(int szerokosc)
	{
		// The width is formatted as "<szerokosc>mm", so 10 becomes "10mm".
		Rdl.TableColumnType ret = new TableColumnType();
		object width = szerokosc.ToString() + "mm";
		object[] items = new object[1]
        {
            width
        };
		ret.Items = items;
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.HeaderType CreateTableHeader()
	{
		Rdl.HeaderType ret = new HeaderType();

		// The header rows repeat at the top of each page the table spans.
		ret.Items = new object[2]
        {
            CreateHeaderTableRows(),
            true
        };
		ret.ItemsElementName = new ItemsChoiceType20[2]
        {
            ItemsChoiceType20.TableRows,
            ItemsChoiceType20.RepeatOnNewPage
        };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TableRowsType CreateHeaderTableRows()
	{
		Rdl.TableRowsType ret = new TableRowsType();
		ret.TableRow = new TableRowType[]
            {
              CreateHeaderTableRow() // -- tworzy wiersz naglowka tabeli
            };

		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TableRowType CreateHeaderTableRow()
	{
		// This row's height is counted into wielkosc before the row is built, so Top later moves
		// past it.
		wielkosc += Wysokosc_Wiersza;
		Rdl.TableRowType ret = new TableRowType();
		ret.Items = new object[] { CreateHeaderTableCells(), Wysokosc_Wiersza + "mm" };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TableCellsType CreateHeaderTableCells()
	{
		Rdl.TableCellsType ret = new TableCellsType();
		// A single header cell, built with null as its data object.
		TableCellType cell = CreateHeaderTableCell(null);

		ret.TableCell = new TableCellType[1] { cell };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TableCellType CreateHeaderTableCell(object o)
	{
		Rdl.TableCellType ret = new TableCellType();

		object[] items = new object[] { CreateHeaderTableCellReportItems(o) };
		ret.Items = items;

		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TableCellType CreateHeaderTableCell(uint span, object o)
	{
		Rdl.TableCellType ret = new TableCellType();

		// A positive span goes in front of the report items and becomes the cell's column span. A
		// span of 0 leaves it out, so the cell covers one column.
		if (span > 0)
			ret.Items = new object[]
            {
                span,
                CreateHeaderTableCellReportItems(o)
            };
		else
			ret.Items = new object[] { 
                CreateHeaderTableCellReportItems(o) 
            };


		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.ReportItemsType CreateHeaderTableCellReportItems(object o)
	{
		Rdl.ReportItemsType ret = new ReportItemsType();
		ret.Items = new object[] { CreateHeaderTableCellTextbox(o) };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TextboxType CreateHeaderTableCellTextbox(object o)
	{
		Rdl.TextboxType ret = new TextboxType();
		// Name and text come from two separate reads of Numeracja_Komorek, so they carry
		// consecutive numbers, for example HeaderTableCell_7 as the name and HeaderTableCell_8 as
		// the text.
		ret.Name = "HeaderTableCell_" + Numeracja_Komorek;
		string value = "HeaderTableCell_" + Numeracja_Komorek;
		// The items are the text, a style from CreateStyle() with the static defaults, and CanGrow
		// set to true so the cell may get taller to fit its text.
		object[] items = new object[3]
        {
            value,
			CreateStyle(),
            true
        };
		ret.Items = items;
		ret.ItemsElementName = new ItemsChoiceType14[3]
        {
            ItemsChoiceType14.Value,
            ItemsChoiceType14.Style,
            ItemsChoiceType14.CanGrow
        };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	internal virtual Rdl.HeaderType CreateSpanTableHeader(TabelaNaglowek naglowek, bool repeatOnNewPage)
	{
		// Header whose single row holds one cell spanning all columns, with a rectangle drawn from
		// the TabelaNaglowek rows. repeatOnNewPage is passed straight through to RepeatOnNewPage.
		Rdl.HeaderType ret = new HeaderType();

		ret.Items = new object[2]
        {
            CreateSpanHeaderTableRows(naglowek),
			repeatOnNewPage
        };
		ret.ItemsElementName = new ItemsChoiceType20[2]
        {
            ItemsChoiceType20.TableRows,
            ItemsChoiceType20.RepeatOnNewPage
        };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	internal virtual Rdl.TableRowsType CreateSpanHeaderTableRows(TabelaNaglowek naglowek)
	{
		Rdl.TableRowsType ret = new TableRowsType();
		ret.TableRow = new TableRowType[]
            {
              CreateSpanHeaderTableRow(naglowek)
            };

		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	internal virtual Rdl.TableRowType CreateSpanHeaderTableRow(TabelaNaglowek naglowek)
	{
		// Like the other row builders, it adds one Wysokosc_Wiersza to wielkosc before building
		// the row.
		wielkosc += Wysokosc_Wiersza;
		Rdl.TableRowType ret = new TableRowType();
		ret.Items = new object[] { CreateSpanHeaderTableCells(naglowek), Wysokosc_Wiersza + "mm" };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	internal virtual Rdl.TableCellsType CreateSpanHeaderTableCells(TabelaNaglowek naglowek)
	{
		Rdl.TableCellsType ret = new TableCellsType();
		TableCellType cell = CreateSpanHeaderTableCell(naglowek);

		ret.TableCell = new TableCellType[1] { cell };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	internal virtual Rdl.TableCellType CreateSpanHeaderTableCell(TabelaNaglowek naglowek)
	{
		Rdl.TableCellType ret = new TableCellType();

		// The span is the number of entries in naglowek.szerokosci_kolumn, so this one cell covers
		// every table column. For example, six column widths give a span of 6.
		object[] items = new object[] 
        {
            (uint)naglowek.szerokosci_kolumn.Count, CreateSpanHeaderTableCellReportItems(naglowek) 
        };
		ret.Items = items;

		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	internal virtual Rdl.ReportItemsType CreateSpanHeaderTableCellReportItems(TabelaNaglowek naglowek)
	{
		Rdl.ReportItemsType ret = new ReportItemsType();
		ret.Items = new object[] { CreateSpanHeaderTableCellRectangle(naglowek) };
		return ret;
	}


	///----------------------------------------------------------------------------------
	///
	internal virtual Rdl.RectangleType CreateSpanHeaderTableCellRectangle(TabelaNaglowek naglowek)
	{
		// A rectangle sized from naglowek.Szerokosc and naglowek.Wysokosc in millimetres and
		// filled with the textboxes from BudujElementyHeaderRectangle.
		return new RectangleType
		{
			Name = "Rectangle_" + Numeracja_Komorek,
			Items = new object[]
            {
                CreateSpanHeaderTableCellRectangleItems(naglowek),
				naglowek.Szerokosc+ "mm",
				naglowek.Wysokosc + "mm"
            },
			ItemsElementName = new ItemsChoiceType12[]
            {
                ItemsChoiceType12.ReportItems,
				ItemsChoiceType12.Width,
				ItemsChoiceType12.Height
            }
		};
	}

	///----------------------------------------------------------------------------------
	internal virtual Rdl.ReportItemsType CreateSpanHeaderTableCellRectangleItems(TabelaNaglowek naglowek)
	{
		Rdl.ReportItemsType ret = new ReportItemsType();
		ret.Items = BudujElementyHeaderRectangle(naglowek);
		return ret;
	}

	///----------------------------------------------------------------------------------
	internal virtual object[] BudujElementyHeaderRectangle(TabelaNaglowek naglowek)
	{
		// Lays out, row by row, one textbox for each column entry whose hspan is greater than 0,
		// inside the header rectangle.
		List<object> listaElementowDoZwrotu = new List<object>();

		int left_mm;
		// Each header row is 5 mm high. A box's top is its row index times 5, and its height is
		// hspan times 5.
		int top_mm = 5;
		int rowidx = 0;
		int rowspan;
		int szerokosc;
		TabelaNaglowek.Wiersz wiersz;
		foreach (TabelaNaglowek.Wiersz w in naglowek.wiersze)
		{
			// The left position restarts at 0 for each row and grows by each column's width
			// whether or not that column produced a box. A column with hspan 0 therefore still
			// pushes later boxes to the right.
			szerokosc = 0;
			wiersz = w;
			foreach (TabelaNaglowek.Wiersz.Kolumna k in wiersz.kolumny)
			{
				if (k.hspan > 0)
				{
					// Example: in the second row (rowidx 1), with column widths 20 and 30 and
					// hspan 2 on the second column, the box is at left 20 and top 5, 30 wide and
					// 10 tall.
					left_mm = szerokosc;
					rowspan = k.hspan;
					int width_mm = k.width;
					int height_mm = rowspan * top_mm;

					string value = "aaa";
					int top = rowidx * top_mm;
					int left = left_mm;
					int height = height_mm;
					int width = width_mm;

					bool cangrow = false;

					// Yellow background, centred text, solid borders on all four sides and middle
					// vertical alignment. The other null arguments take the static defaults in
					// CreateStyle.
					Rdl.StyleType styl = CreateStyle(null, "Yellow", "Center", null, null,
						Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null, "Middle");


					// CanGrow is false, so each box keeps exactly the height computed above.
					var textBox = CreateTextbox(value, left, top, width, height, cangrow, styl);

					listaElementowDoZwrotu.Add(textBox);
				}
				szerokosc += k.width;

			}

			rowidx += 1;
		}

		return listaElementowDoZwrotu.ToArray();
	}

	///----------------------------------------------------------------------------------
	internal virtual Rdl.HeaderType CreateNumericTableHeader(TabelaNaglowek naglowek, bool repeatOnNewPage)
	{
		// Header with one row that numbers the columns. It has the same structure as
		// CreateSpanTableHeader, but its boxes come from BudujElementyNumericHeaderRectangle.
		Rdl.HeaderType ret = new HeaderType();

		ret.Items = new object[2]
        {
            CreateNumericHeaderTableRows(naglowek),
            repeatOnNewPage
        };
		ret.ItemsElementName = new ItemsChoiceType20[2]
        {
            ItemsChoiceType20.TableRows,
            ItemsChoiceType20.RepeatOnNewPage
        };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	internal virtual Rdl.TableRowsType CreateNumericHeaderTableRows(TabelaNaglowek naglowek)
	{
		Rdl.TableRowsType ret = new TableRowsType();
		ret.TableRow = new TableRowType[]
            {
              CreateNumericHeaderTableRow(naglowek) // -- tworzy dolny wiersz naglowka tabeli (numery kolumn)
            };

		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	internal virtual Rdl.TableRowType CreateNumericHeaderTableRow(TabelaNaglowek naglowek)
	{
		// Adds one row height to wielkosc, like the span header row.
		wielkosc += Wysokosc_Wiersza;
		Rdl.TableRowType ret = new TableRowType();
		ret.Items = new object[] { CreateNumericHeaderTableCells(naglowek), Wysokosc_Wiersza + "mm" };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	internal virtual Rdl.TableCellsType CreateNumericHeaderTableCells(TabelaNaglowek naglowek)
	{
		Rdl.TableCellsType ret = new TableCellsType();
		TableCellType cell = CreateNumericHeaderTableCell(naglowek);

		ret.TableCell = new TableCellType[1] { cell };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	internal virtual Rdl.TableCellType CreateNumericHeaderTableCell(TabelaNaglowek naglowek)
	{
		Rdl.TableCellType ret = new TableCellType();

		// Spans every entry of szerokosci_kolumn, as the span header cell does.
		object[] items = new object[]
        {
            (uint)naglowek.szerokosci_kolumn.Count,
            CreateNumericHeaderTableCellReportItems(naglowek)
        };
		ret.Items = items;

		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	internal virtual Rdl.ReportItemsType CreateNumericHeaderTableCellReportItems(TabelaNaglowek naglowek)
	{
		Rdl.ReportItemsType ret = new ReportItemsType();
		ret.Items = new object[] { CreateNumericnHeaderTableCellRectangle(naglowek) };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	internal virtual Rdl.RectangleType CreateNumericnHeaderTableCellRectangle(TabelaNaglowek naglowek)
	{
		return new RectangleType
		{
			Name = "Rectangle_" + Numeracja_Komorek,
			Items = new object[]
            {
 				CreateNumericHeaderTableCellRectangleItems(naglowek),
				naglowek.Szerokosc+ "mm",
				naglowek.Wysokosc + "mm"
            },
			ItemsElementName = new ItemsChoiceType12[]
            {
                ItemsChoiceType12.ReportItems,
				ItemsChoiceType12.Width,
				ItemsChoiceType12.Height
            }
		};
	}

	///----------------------------------------------------------------------------------
	///
	internal virtual Rdl.ReportItemsType CreateNumericHeaderTableCellRectangleItems(TabelaNaglowek naglowek)
	{
		Rdl.ReportItemsType ret = new ReportItemsType();
		ret.Items = BudujElementyNumericHeaderRectangle(naglowek);
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	internal virtual object[] BudujElementyNumericHeaderRectangle(TabelaNaglowek naglowek)
	{
		// Numbers the columns of the last header row only, from 1 upward, placing each box in a
		// single 5 mm line.
		List<object> listaElementowDoZwrotu = new List<object>();

		int left;
		int top = 5;
		int rowidx = 0;
		int szerokosc;
		TabelaNaglowek.Wiersz wiersz;

		int idx = 1;
		// Reads the last entry of naglowek.wiersze, so the header needs at least one row. With an
		// empty list the index is -1 and the access throws.
		wiersz = naglowek.wiersze[naglowek.wiersze.Count - 1];
		szerokosc = 0;
		foreach (TabelaNaglowek.Wiersz.Kolumna k in wiersz.kolumny)
		{
			// Columns of zero width get neither a number nor horizontal space. For example, widths
			// 15, 0 and 20 produce box 1 at 0 mm and box 2 at 15 mm.
			if (k.width > 0)
			{
				left = szerokosc;


				string value = idx.ToString();
				// rowidx stays 0 in this method, so every box has top 0 and height 5.
				int itop = rowidx * top;
				int ileft = left;
				int width = k.width;
				int height = top;

				// CanGrow is true here, unlike the boxes of the span header.
				bool cangrow = true;

				Rdl.StyleType styl = CreateStyle(null, null, "Center", null, null,
					Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null, "Middle");


				var textBox = CreateTextbox(value, ileft, itop, width, height, cangrow, styl);

				listaElementowDoZwrotu.Add(textBox);

				szerokosc += k.width;
				idx += 1;
			}
		}


		return listaElementowDoZwrotu.ToArray();
	}



	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.FooterType CreateTableFooter()
	{
		// Table footer with one row from CreateTableFooterRows.
		Rdl.FooterType ret = new FooterType();
		ret.Items = new object[1]
        {
            CreateTableFooterRows()
        };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TableRowsType CreateTableFooterRows()
	{
		Rdl.TableRowsType ret = new TableRowsType();
		ret.TableRow = new TableRowType[]
            {
              CreateTableFooterRow()
            };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TableRowType CreateTableFooterRow()
	{
		// Adds the footer row's height to wielkosc, so CreateTable moves Top past it.
		wielkosc += Wysokosc_Wiersza;
		Rdl.TableRowType ret = new TableRowType();
		ret.Items = new object[] { CreateTableFooterCells(), Wysokosc_Wiersza + "mm" };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TableCellsType CreateTableFooterCells()
	{
		Rdl.TableCellsType ret = new TableCellsType();
		// A single footer cell, built with null as its data object.
		TableCellType cell = CreateTableFooterCell(null);

		ret.TableCell = new TableCellType[1]
            {
                cell
            };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TableCellType CreateTableFooterCell(object o)
	{
		Rdl.TableCellType ret = new TableCellType();

		object[] items = new object[]
        {
            CreateTableFooterCellReportItems(o)
        };
		ret.Items = items;

		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TableCellType CreateTableFooterCell(uint span, object o)
	{
		Rdl.TableCellType ret = new TableCellType();

		// Same span rule as the header cells: a positive span comes first, and 0 leaves it out.
		if (span > 0)
			ret.Items = new object[]
            {
                span,
                CreateTableFooterCellReportItems(o)
            };
		else
			ret.Items = new object[]
            {
                CreateTableFooterCellReportItems(o)
            };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.ReportItemsType CreateTableFooterCellReportItems(object o)
	{
		Rdl.ReportItemsType ret = new ReportItemsType();
		ret.Items = new object[] { CreateTableFooterCellTextbox(o) };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TextboxType CreateTableFooterCellTextbox(object o)
	{
		// As with header cells, the name and the text come from two counter reads and differ by
		// one.
		Rdl.TextboxType ret = new TextboxType();
		ret.Name = "FooterTableCell_" + Numeracja_Komorek;
		string value = "FooterTableCell_" + Numeracja_Komorek;

		object[] items = new object[3]
        {
            value,
			CreateStyle(),
            true
        };
		ret.Items = items;
		ret.ItemsElementName = new ItemsChoiceType14[3]
        {
            ItemsChoiceType14.Value,
            ItemsChoiceType14.Style,
            ItemsChoiceType14.CanGrow
        };
		return ret;
	}


	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.DetailsType CreateTableDetails()
	{
		// The details section, whose row the report repeats once for each row of the dataset.
		Rdl.DetailsType ret = new DetailsType();

		ret.Items = new object[]
            {
                CreateTableDetailsRows()
            };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TableRowsType CreateTableDetailsRows()
	{
		Rdl.TableRowsType ret = new TableRowsType();
		ret.TableRow = new TableRowType[]
            {
              CreateTableDetailsRow()
            };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TableRowType CreateTableDetailsRow()
	{
		// The details row is counted once in wielkosc, so Top advances by one row height for the
		// details however many data rows there are.
		wielkosc += Wysokosc_Wiersza;
		Rdl.TableRowType ret = new TableRowType();
		ret.Items = new object[] { CreateTableDetailsCells(), Wysokosc_Wiersza + "mm" };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TableCellsType CreateTableDetailsCells()
	{
		Rdl.TableCellsType ret = new TableCellsType();
		// A fresh object is passed down as the data object. The base textbox builder for details
		// does not read it.
		object o = new object();
		TableCellType cell = CreateTableDetailsCell(o);
		ret.TableCell = new TableCellType[1] { cell };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TableCellType CreateTableDetailsCell(object o)
	{
		Rdl.TableCellType ret = new TableCellType();

		object[] items = new object[]
        {
             CreateTableDetailsCellReportItems(o)
        };
		ret.Items = items;

		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TableCellType CreateTableDetailsCell(uint span, object o)
	{
		Rdl.TableCellType ret = new TableCellType();

		if (span > 0)
			ret.Items = new object[] { span, CreateTableDetailsCellReportItems(o) };
		else
			ret.Items = new object[] { CreateTableDetailsCellReportItems(o) };

		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.ReportItemsType CreateTableDetailsCellReportItems(object o)
	{
		Rdl.ReportItemsType ret = new ReportItemsType();
		ret.Items = new object[] { CreateTableDetailsCellTextbox(o) };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TextboxType CreateTableDetailsCellTextbox(object o)
	{
		Rdl.TextboxType ret = new TextboxType();
		ret.Name = "TableDetailsCellTextbox_" + Numeracja_Komorek;
		// Details cells start with empty text.
		string value = "";

		object[] items = new object[3]
        {
            value,
			CreateStyle(),
            true
        };
		ret.Items = items;
		ret.ItemsElementName = new ItemsChoiceType14[3]
        {
            ItemsChoiceType14.Value,
            ItemsChoiceType14.Style,
            ItemsChoiceType14.CanGrow
        };
		return ret;
	}


	/////-----------------------------------------------------------------------------------
	protected virtual Rdl.TableGroupsType CreateTableGroups()
	{
		// Wraps the one group from CreateTableGroup in a TableGroups element.
		Rdl.TableGroupsType ret = new TableGroupsType();
		ret.TableGroup = new TableGroupType[1]
            {
                CreateTableGroup()
            };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TableGroupType CreateTableGroup()
	{
		Rdl.TableGroupType structure = new TableGroupType();
		object[] items = new object[1]
        {
            CreateGrouping()
        };

		structure.Items = items;

		return structure;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.GroupingType CreateGrouping()
	{
		Rdl.GroupingType structure = new GroupingType();
		// A group named PageGroup, with a page break after each instance of the group.
		structure.Name = "PageGroup";
		structure.Items = new object[2]
        {
            CreateGroupExpressions(),
            true
        };
		structure.ItemsElementName = new ItemsChoiceType17[2]
        {
            ItemsChoiceType17.GroupExpressions,
            ItemsChoiceType17.PageBreakAtEnd
        };

		return structure;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.GroupExpressionsType CreateGroupExpressions()
	{
		Rdl.GroupExpressionsType structure = new GroupExpressionsType();
		// RowNumber(Nothing) counts rows over the whole dataset. Dividing by 5 and taking Ceiling
		// gives 1 for rows 1 to 5, 2 for rows 6 to 10, and so on. With PageBreakAtEnd, no page
		// holds more than five grouped rows.
		structure.GroupExpression = new string[1]
            {
                "=Ceiling(RowNumber(Nothing)/5)"

            };
		return structure;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.HeaderType CreateGroupingHeader()
	{
		Rdl.HeaderType ret = new HeaderType();

		// Group header rows do not repeat on new pages, unlike the table header.
		ret.Items = new object[2]
        {
            CreateHeaderGroupingRows(),
            false
        };
		ret.ItemsElementName = new ItemsChoiceType20[2]
        {
            ItemsChoiceType20.TableRows,
            ItemsChoiceType20.RepeatOnNewPage
        };

		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TableRowsType CreateHeaderGroupingRows()
	{
		Rdl.TableRowsType ret = new TableRowsType();
		ret.TableRow = new TableRowType[]
            {
                CreateHeaderGroupingRow()
            };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TableRowType CreateHeaderGroupingRow()
	{
		// Adds the group header row's height to wielkosc, the same as every other row builder.
		wielkosc += Wysokosc_Wiersza;
		Rdl.TableRowType ret = new TableRowType();
		ret.Items = new object[] { CreateHeaderGroupingCells(), Wysokosc_Wiersza + "mm" };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TableCellsType CreateHeaderGroupingCells()
	{
		Rdl.TableCellsType ret = new TableCellsType();
		TableCellType cell = CreateHeaderGroupingCell(null);
		ret.TableCell = new TableCellType[1]
            {
                cell
            };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TableCellType CreateHeaderGroupingCell(object o)
	{
		Rdl.TableCellType ret = new TableCellType();

		object[] items = new object[]
        {
            CreateHeaderGroupingCellReportItems(o)
        };
		ret.Items = items;

		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.ReportItemsType CreateHeaderGroupingCellReportItems(object o)
	{
		Rdl.ReportItemsType ret = new ReportItemsType();
		ret.Items = new object[] { CreateHeaderGroupingCellTextbox(o) };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TextboxType CreateHeaderGroupingCellTextbox(object o)
	{
		Rdl.TextboxType ret = new TextboxType();
		// The textbox name uses the HeaderTableCell_ prefix while its text uses
		// HeaderTableGroupingCell_, each with its own counter value.
		ret.Name = "HeaderTableCell_" + Numeracja_Komorek;
		string value = "HeaderTableGroupingCell_" + Numeracja_Komorek;
		object[] items = new object[3]
        {
            value,
            CreateStyle(),
            true
        };
		ret.Items = items;
		ret.ItemsElementName = new ItemsChoiceType14[3]
        {
            ItemsChoiceType14.Value,
            ItemsChoiceType14.Style,
            ItemsChoiceType14.CanGrow
        };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.FooterType CreateGroupingFooter()
	{
		Rdl.FooterType ret = new FooterType();
		ret.Items = new object[1]
        {
            CreateGroupingFooterRows()
        };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TableRowsType CreateGroupingFooterRows()
	{
		Rdl.TableRowsType ret = new TableRowsType();
		ret.TableRow = new TableRowType[]
            {
              CreateGroupingFooterRow()
            };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TableRowType CreateGroupingFooterRow()
	{
		// Adds the group footer row's height to wielkosc.
		wielkosc += Wysokosc_Wiersza;
		Rdl.TableRowType ret = new TableRowType();
		ret.Items = new object[] { CreateGroupingFooterCells(), Wysokosc_Wiersza + "mm" };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TableCellsType CreateGroupingFooterCells()
	{
		Rdl.TableCellsType ret = new TableCellsType();
		TableCellType cell = CreateGroupingFooterCell(null);

		ret.TableCell = new TableCellType[1]
            {
                cell
            };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TableCellType CreateGroupingFooterCell(object o)
	{
		Rdl.TableCellType ret = new TableCellType();

		object[] items = new object[]
        {
            CreateGroupingFooterCellReportItems(o)
        };
		ret.Items = items;

		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TableCellType CreateGroupingFooterCell(uint span, object o)
	{
		Rdl.TableCellType ret = new TableCellType();

		// Same span rule as the other cell builders.
		if (span > 0)
			ret.Items = new object[] { span, CreateGroupingFooterCellReportItems(o) };
		else
			ret.Items = new object[] { CreateGroupingFooterCellReportItems(o) };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.ReportItemsType CreateGroupingFooterCellReportItems(object o)
	{
		Rdl.ReportItemsType ret = new ReportItemsType();
		ret.Items = new object[] { CreateGroupingFooterCellTextbox(o) };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TextboxType CreateGroupingFooterCellTextbox(object o)
	{
		Rdl.TextboxType ret = new TextboxType();
		// The name and the text are separate counter reads, so their numbers differ by one.
		ret.Name = "FooterTableCell_" + Numeracja_Komorek;
		string value = "FooterTableCell_" + Numeracja_Komorek;

		object[] items = new object[3]
        {
            value,
            CreateStyle(),
            true
        };
		ret.Items = items;
		ret.ItemsElementName = new ItemsChoiceType14[3]
        {
            ItemsChoiceType14.Value,
            ItemsChoiceType14.Style,
            ItemsChoiceType14.CanGrow
        };
		return ret;
	}

	///-----------------------------------------------------------------------------------
	///
	/// http://msdn.microsoft.com/en-us/library/aa177452(SQL.80).aspx#ssrsexprsformulas_topic7
	/// <summary>
	/// Create a TextboxType object using the specified value, position/size, and style.
	/// </summary>
	/// <param name="value">The value of the textbox. Can be an expression.</param>
	/// <param name="left">The left position from the left edge of the object's parent container.</param>
	/// <param name="top">The top position from the top edge of the object's parent container.</param>
	/// <param name="width">The width of the textbox.</param>
	/// <param name="height">The height of the textbox.</param>
	/// <param name="style">The style of the textbox object.</param>
	/// <returns>A TextboxType object with the specified options.</returns>
	protected virtual Rdl.TextboxType CreateTextbox(string Value, int left, int top, int width, int height, bool cangrow, Rdl.StyleType styl)
	{
		// Generates the name TextBox_<n> from the counter and places the box without moving Top.
		return CreateTextbox("TextBox_" + Numeracja_Komorek, Value, left, top, width, height, cangrow, styl);
	}

	///-----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TextboxType CreateTextboxAddHeight(string Value, int left, int top, int width, int height, bool cangrow, Rdl.StyleType styl)
	{
		// Same as CreateTextbox, but Top also moves down by height once the box is built, so the
		// next item can go under it. The box itself still uses the top value passed in.
		return CreateTextboxDefinition("TextBox_" + Numeracja_Komorek, Value, left, top, width, height, cangrow, styl, true);
	}
	///-----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TextboxType CreateTextbox(string Name, string Value, int left, int top, int width, int height, bool cangrow, Rdl.StyleType styl)
	{
		return CreateTextboxDefinition(Name, Value, left, top, width, height, cangrow, styl, false);
	}

	///-----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TextboxType CreateTextboxAddHeight(string Name, string Value, int left, int top, int width, int height, bool cangrow, Rdl.StyleType styl)
	{
		return CreateTextboxDefinition(Name, Value, left, top, width, height, cangrow, styl, true);
	}

	///-----------------------------------------------------------------------------------
	///
	private Rdl.TextboxType CreateTextboxDefinition(string Name, string Value, int left, int top, int width, int height, bool cangrow, Rdl.StyleType styl, bool addheight)
	{
		// Items go in a fixed order: value, style, CanGrow, then left, top, width and height in
		// millimetres. ItemsElementName below lists the same order.
		Rdl.TextboxType structure = new TextboxType();
		structure.Name = Name;
		structure.Items = new object[]
            {
                Value,
                styl,
                cangrow,
                left + "mm",
                top + "mm",
                width + "mm",
                height + "mm"
            };
		structure.ItemsElementName = new ItemsChoiceType14[]
            {
                ItemsChoiceType14.Value,
                ItemsChoiceType14.Style,
                ItemsChoiceType14.CanGrow,
                ItemsChoiceType14.Left,
                ItemsChoiceType14.Top,
                ItemsChoiceType14.Width,
                ItemsChoiceType14.Height
            };

		// Top is advanced after the positions above were formatted, so the change affects only
		// items created later. A box with height 6 leaves Top 6 higher than before, whatever top
		// the box used.
		if (addheight)
		{
			Report.Top += height;
		}

		return structure;
	}

	///-----------------------------------------------------------------------------------
	///
	protected virtual Rdl.VisibilityType CreateVisibility(string hidden)
	{
		// Hidden takes the string as given, which can be true, false or an expression starting
		// with =.
		Rdl.VisibilityType structure = new VisibilityType();
		structure.Items = new object[]
            {
                hidden
            };
		structure.ItemsElementName = new ItemsChoiceType9[]
            {
                ItemsChoiceType9.Hidden
            };

		return structure;
	}

	///-----------------------------------------------------------------------------------
	///
	public static Rdl.StyleType CreateStyle()
	{
		// Uses only the static defaults, including None on each border side and FontSize + "pt" as
		// the size. Vertical alignment, padding, decoration and writing mode are filled in by the
		// longer overloads it chains to.
		return CreateStyle(FontFamily, BackgroundColor, TextAlign, FontWeight, TextColor,
			Obramowanie(), KolorObramowania(), GruboscObramowania(),
			FontSize + "pt");
	}

	///-----------------------------------------------------------------------------------
	///
	public static Rdl.StyleType CreateStyle(string font_family, string background_color, string text_align, string font_weight,
		string text_color, Rdl.BorderColorStyleWidthType border_style)
	{
		// Passes null for border colour, border width and font size, so the last overload fills
		// them from the defaults.
		return CreateStyle(font_family, background_color, text_align, font_weight, text_color, border_style, null, null, null);
	}

	///-----------------------------------------------------------------------------------
	///
	public static Rdl.StyleType CreateStyle(
	   string font_family
	   , string background_color
	   , string text_align
	   , string font_weight
	   , string text_color
	   , Rdl.BorderColorStyleWidthType border_style
	   , Rdl.BorderColorStyleWidthType border_color
	   , Rdl.BorderColorStyleWidthType border_width
	   , string rozmiar_tekstu)
	{
		// Vertical alignment is fixed to Middle here rather than taken from VerticalAlign.
		return CreateStyle(font_family, background_color, text_align, font_weight, text_color, border_style,
			border_color, border_width, rozmiar_tekstu, "Middle");
	}

	///-----------------------------------------------------------------------------------
	///
	public static Rdl.StyleType CreateStyle(
	   string font_family
	   , string background_color
	   , string text_align
	   , string font_weight
	   , string text_color
	   , Rdl.BorderColorStyleWidthType border_style
	   , Rdl.BorderColorStyleWidthType border_color
	   , Rdl.BorderColorStyleWidthType border_width
	   , string rozmiar_tekstu
	   , string vertical_align)
	{ return CreateStyle(font_family, background_color, text_align, font_weight, text_color, border_style, border_color, border_width, rozmiar_tekstu, vertical_align, padding, padding, padding, padding); }

	///-----------------------------------------------------------------------------------
	///
	public static Rdl.StyleType CreateStyle(
	   string font_family
	   , string background_color
	   , string text_align
	   , string font_weight
	   , string text_color
	   , Rdl.BorderColorStyleWidthType border_style
	   , Rdl.BorderColorStyleWidthType border_color
	   , Rdl.BorderColorStyleWidthType border_width
	   , string rozmiar_tekstu
	   , string vertical_align
	   , int padding_top
	   , int padding_bottom
	   , int padding_left
	   , int padding_right)
	{
		// Text decoration is fixed to None here.
		return CreateStyle(font_family, background_color, text_align, font_weight, text_color, border_style, border_color, border_width, rozmiar_tekstu,
			vertical_align, padding_top, padding_bottom, padding_left, padding_right, "None");
	}

	///-----------------------------------------------------------------------------------
	///
	public static Rdl.StyleType CreateStyle(
		  string font_family
		  , string background_color
		  , string text_align
		  , string font_weight
		  , string text_color
		  , Rdl.BorderColorStyleWidthType border_style
		  , Rdl.BorderColorStyleWidthType border_color
		  , Rdl.BorderColorStyleWidthType border_width
		  , string rozmiar_tekstu
		  , string vertical_align
		  , int padding_top
		  , int padding_bottom
		  , int padding_left
		  , int padding_right
		  , string text_decoration
	  )
	{
		// Passes null for the writing mode, so the last overload uses VritingMode.
		return CreateStyle(font_family, background_color, text_align, font_weight, text_color, border_style, border_color, border_width, rozmiar_tekstu,
			vertical_align, padding_top, padding_bottom, padding_left, padding_right, text_decoration, null);
	}

	///-----------------------------------------------------------------------------------
	///
	public static Rdl.StyleType CreateStyle(
	   string font_family
	   , string background_color
	   , string text_align
	   , string font_weight
	   , string text_color
	   , Rdl.BorderColorStyleWidthType border_style
	   , Rdl.BorderColorStyleWidthType border_color
	   , Rdl.BorderColorStyleWidthType border_width
	   , string rozmiar_tekstu
	   , string vertical_align
	   , int padding_top
	   , int padding_bottom
	   , int padding_left
	   , int padding_right
	   , string text_decoration
	   , string writing_mode
	  )
	{
		// Each null argument is replaced by its static default, so callers override only what they
		// pass. For example, CreateStyle(null, "Yellow", "Center", ...) keeps Arial, Normal weight
		// and Black text.
		if (font_family == null) font_family = FontFamily;
		if (background_color == null) background_color = BackgroundColor;
		if (text_align == null) text_align = TextAlign;
		if (font_weight == null) font_weight = FontWeight;
		if (text_color == null) text_color = TextColor;
		if (border_style == null) border_style = Obramowanie();
		if (border_color == null) border_color = KolorObramowania();
		if (border_width == null) border_width = GruboscObramowania();
		if (rozmiar_tekstu == null) rozmiar_tekstu = FontSize + "pt";
		if (vertical_align == null) vertical_align = VerticalAlign;
		if (text_decoration == null) text_decoration = TextDecoration;
		if (writing_mode == null) writing_mode = VritingMode;

		Rdl.StyleType structure = new StyleType();

		List<object> styles = new List<object>();
		List<ItemsChoiceType5> styleItems = new List<ItemsChoiceType5>();

		styles.Add(font_family); styleItems.Add(ItemsChoiceType5.FontFamily);

		// BackgroundColor is written only when the resolved value is not exactly the string White,
		// so the default produces no background element.
		if (background_color != "White") 
		{
			styles.Add(background_color); styleItems.Add(ItemsChoiceType5.BackgroundColor);
		}

		styles.Add(text_align); styleItems.Add(ItemsChoiceType5.TextAlign);
		styles.Add(font_weight); styleItems.Add(ItemsChoiceType5.FontWeight);
		styles.Add(text_color); styleItems.Add(ItemsChoiceType5.Color);
		styles.Add(border_style); styleItems.Add(ItemsChoiceType5.BorderStyle);
		styles.Add(border_color); styleItems.Add(ItemsChoiceType5.BorderColor);
		styles.Add(border_width); styleItems.Add(ItemsChoiceType5.BorderWidth);
		styles.Add(rozmiar_tekstu); styleItems.Add(ItemsChoiceType5.FontSize);

		// Padding values are whole points, so 2 becomes "2pt". Bottom is written before top, and
		// the element names follow the same order.
		styles.Add(padding_bottom + "pt"); styleItems.Add(ItemsChoiceType5.PaddingBottom);
		styles.Add(padding_top + "pt"); styleItems.Add(ItemsChoiceType5.PaddingTop);
		styles.Add(padding_left + "pt"); styleItems.Add(ItemsChoiceType5.PaddingLeft);
		styles.Add(padding_right + "pt"); styleItems.Add(ItemsChoiceType5.PaddingRight);
		styles.Add(vertical_align); styleItems.Add(ItemsChoiceType5.VerticalAlign);
		styles.Add(text_decoration); styleItems.Add(ItemsChoiceType5.TextDecoration);
		styles.Add(writing_mode); styleItems.Add(ItemsChoiceType5.WritingMode);


		// The two lists grew in step, so value i lines up with element name i.
		structure.Items = styles.ToArray();
		structure.ItemsElementName = styleItems.ToArray();

		return structure;
	}

	///-----------------------------------------------------------------------------------
	///
	public static Rdl.BorderColorStyleWidthType Obramowanie()
	{
		// No border on any side: style None for top, bottom, left and right.
		return new BorderColorStyleWidthType
		{
			Items = new object[]
            {
                "None",
                "None",
                "None",
                "None"
            },
			ItemsElementName = new ItemsChoiceType3[]
            {
                ItemsChoiceType3.Top,
                ItemsChoiceType3.Bottom,
                ItemsChoiceType3.Left,
                ItemsChoiceType3.Right
            }
		};
	}
	///-----------------------------------------------------------------------------------
	///
	public static Rdl.BorderColorStyleWidthType Obramowanie(string top, string bottom, string left, string right)
	{
		// Border styles for each side, such as Solid, in top, bottom, left, right order.
		return new BorderColorStyleWidthType()
		{
			Items = new object[]
            {
                top,
                bottom,
                left,
                right
            },
			ItemsElementName = new ItemsChoiceType3[]
            {
                ItemsChoiceType3.Top,
                ItemsChoiceType3.Bottom,
                ItemsChoiceType3.Left,
                ItemsChoiceType3.Right
            }
		};
	}

	///-----------------------------------------------------------------------------------
	///
	public static Rdl.BorderColorStyleWidthType KolorObramowania()
	{
		// A single Default entry sets the border colour of all sides to Black.
		return new BorderColorStyleWidthType()
		{
			Items = new object[]
            {
                "Black",
            },
			ItemsElementName = new ItemsChoiceType3[]
            {
                ItemsChoiceType3.Default,
            }
		};
	}

	///-----------------------------------------------------------------------------------
	///
	public static Rdl.BorderColorStyleWidthType GruboscObramowania()
	{
		// A single Default entry sets the border width of all sides to 1pt.
		return new BorderColorStyleWidthType
		{
			Items = new object[]
            {
                "1pt",
            },
			ItemsElementName = new ItemsChoiceType3[]
            {
                ItemsChoiceType3.Default,
            }
		};
	}

	///-----------------------------------------------------------------------------------
	///
	public static Rdl.BorderColorStyleWidthType GruboscObramowania(string top, string bottom, string left, string right)
	{
		// Border widths for each side, such as "1pt", in top, bottom, left, right order.
		return new BorderColorStyleWidthType
		{
			Items = new object[]
            {
                top,
                bottom,
                left,
                right
            },
			ItemsElementName = new ItemsChoiceType3[]
            {
                ItemsChoiceType3.Top,
                ItemsChoiceType3.Bottom,
                ItemsChoiceType3.Left,
                ItemsChoiceType3.Right
            }
		};
	}

	///-----------------------------------------------------------------------------------
	///
	protected virtual Rdl.LineType CreateLine(int Top)
	{
		// A line at the given distance from its container's top, with zero height so it lies flat,
		// and ZIndex 0. The parameter Top hides the static cursor, so the cursor does not move.
		return new LineType()
		{
			Name = "Linia_" + Numeracja_Komorek,
			Items = new object[]
            {
                Top + "mm", 0u, "0mm"
            },
			ItemsElementName = new ItemsChoiceType11[]
            {
                ItemsChoiceType11.Top,
				ItemsChoiceType11.ZIndex,
				ItemsChoiceType11.Height
            }
		};
	}

	///-----------------------------------------------------------------------------------
	///
	public virtual Rdl.RectangleType CreateRectangle(Rdl.ReportItemsType elementy,
		int Left, int Top, int Width, int Height, Rdl.StyleType styl, bool pagebreakatstart)
	{
		// Builds a rectangle without moving Top.
		return CreateRectangleDefinition(elementy, Left, Top, Width, Height, styl, pagebreakatstart, false);
	}

	///-----------------------------------------------------------------------------------
	///
	public virtual Rdl.RectangleType CreateRectangleAddHeight(Rdl.ReportItemsType elementy,
			int Left, int Top, int Width, int Height, Rdl.StyleType styl, bool pagebreakatstart)
	{
		// Builds a rectangle, then adds its Height to Top so the next item can go below it.
		return CreateRectangleDefinition(elementy, Left, Top, Width, Height, styl, pagebreakatstart, true);
	}

	///-----------------------------------------------------------------------------------
	///
	protected Rdl.ReportItemsType CreateRectangleItems(object[] elementy)
	{
		// Returns null for a null or empty array instead of an empty ReportItems wrapper.
		if ((elementy == null) || (elementy.Length == 0)) return null;

		Rdl.ReportItemsType ret = new ReportItemsType();
		ret.Items = elementy;

		return ret;
	}

	///-----------------------------------------------------------------------------------
	///
	private Rdl.RectangleType CreateRectangleDefinition(Rdl.ReportItemsType elementy,
		int Left, int Top, int Width, int Height, Rdl.StyleType styl, bool pagebreakatstart, bool czydodawacwysokosc)
	{
		// A rectangle named Rectangle_<n>, placed and sized in millimetres, with PageBreakAtStart
		// taken from pagebreakatstart.
		Rdl.RectangleType structure = new RectangleType();
		structure.Name = "Rectangle_" + Numeracja_Komorek;
		structure.Items = new object[]
            {
                elementy,
                Left + "mm",
                Top + "mm",
                Width + "mm",
                Height + "mm",
                styl,
                pagebreakatstart
            };
		structure.ItemsElementName = new ItemsChoiceType12[]
            {
                ItemsChoiceType12.ReportItems,
                ItemsChoiceType12.Left,
                ItemsChoiceType12.Top,
                ItemsChoiceType12.Width,
                ItemsChoiceType12.Height,
                ItemsChoiceType12.Style,
                ItemsChoiceType12.PageBreakAtStart
            };

		if (czydodawacwysokosc)
		{
			// The parameter Top hides the static field, hence the explicit Report.Top to move the
			// cursor by Height.
			Report.Top += Height;
		}

		return structure;
	}

	///-----------------------------------------------------------------------------------
	///
	public Rdl.ImageType CreateImage(string value, int Left, int Top, int Width, int Height, Rdl.StyleType styl)
	{
		// Because Source is Embedded, value must be the Name of an embedded image. The image is
		// scaled proportionally into Width by Height millimetres and typed as PNG.
		Rdl.ImageType structure = new ImageType();
		structure.Name = "Image_" + Numeracja_Komorek;
		structure.Items = new object[]
            {
                value,
                (Left) + "mm",
                (Top) + "mm",
                (Width) + "mm",
                (Height) + "mm",
                styl,
				ImageTypeSource.Embedded,
				ImageTypeSizing.FitProportional,
				"image/png"
            };

		structure.ItemsElementName = new ItemsChoiceType15[]
            {
                ItemsChoiceType15.Value,
                ItemsChoiceType15.Left,
                ItemsChoiceType15.Top,
                ItemsChoiceType15.Width,
                ItemsChoiceType15.Height,
                ItemsChoiceType15.Style,
				ItemsChoiceType15.Source,
				ItemsChoiceType15.Sizing,
				ItemsChoiceType15.MIMEType
            };


		return structure;
	}
	///-----------------------------------------------------------------------------------
	///
	public Rdl.ImageType CreateImage(string value, int Left, int Top, int Width, int Height)
	{
		// Solid borders all round and zero padding, with the defaults for everything else.
		return CreateImage(value, Left, Top, Width, Height,
			CreateStyle(null, null, null, null, null,
			Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null, null, 0, 0, 0, 0));
	}

	///-----------------------------------------------------------------------------------
	///
	private string CreateImageTypeSizing()
	{
		throw new Exception("The method or operation is not implemented.");
	}

	///-----------------------------------------------------------------------------------
	///
	protected virtual string CreateCode()
	{
		return "";
	}

	///-----------------------------------------------------------------------------------
	///
	protected virtual Rdl.CodeModulesType CreateCodeModules(String assembly_full_name)
	{
		// One code module, named by the given assembly full name.
		Rdl.CodeModulesType retItem = new CodeModulesType();
		string[] module = { assembly_full_name };

		retItem.CodeModule = module;

		return retItem;
	}

	///-----------------------------------------------------------------------------------
	///
	protected virtual Rdl.SubreportType CreateSubreport()
	{
		Rdl.SubreportType retItem = new SubreportType();
		retItem.Name = "Subreport_" + Numeracja_Komorek;
		// With the default page width the subreport is 200 mm wide. It is placed at the current
		// Top, 80 mm tall, with ZIndex 1.
		int szerokosc = szerokosc_strony - 10;
		retItem.Items = new object[]
        {
            CreateSubreportReportName(),
            CreateSubreportDataElementOutput(),
			Top + "mm",
			szerokosc + "mm",
			80 + "mm",
			1u
        };
		retItem.ItemsElementName = new ItemsChoiceType16[]
        {
            ItemsChoiceType16.ReportName,
            ItemsChoiceType16.DataElementOutput,
			ItemsChoiceType16.Top,
			ItemsChoiceType16.Width,
			ItemsChoiceType16.Height,
			ItemsChoiceType16.ZIndex
        };

		return retItem;
	}

	///-----------------------------------------------------------------------------------
	///
	protected virtual Rdl.SubreportTypeDataElementOutput CreateSubreportDataElementOutput()
	{
		return SubreportTypeDataElementOutput.Auto;
	}

	///-----------------------------------------------------------------------------------
	///
	protected virtual string CreateSubreportReportName()
	{
		return "";
	}

	///----------------------------------------------------------------------------------
	///
	public virtual Rdl.MatrixType CreateMatrix()
	{
		wielkosc = 4;//wysokosc tytulu oraz pustego wiersza pod nim 
		Rdl.MatrixType ret = new MatrixType();
		ret.Name = "Matrix_" + Numeracja_Komorek;
		// The elements are built left to right. CreateMatrixCorner runs CreateMatrixCornerTable,
		// which adds its own total to Top before Top is read for this matrix; CreateMatrixRows
		// then adds one more row to wielkosc. With defaults, wielkosc reaches 5 in the corner
		// table, which moves Top by 5. It then reaches 6 here, so Top ends 11 mm lower than where
		// it started.
		object[] items = new object[]
        {
            CreateMatrixColumns(),
            CreateMatrixDataSetName(),
            CreateMatrixRowGroupings(),
			CreateMatrixColumnGroupings(),
			CreateMatrixCorner(),
			CreateMatrixRows(),
			"10mm",
			Top + "mm",
			"8mm",
			"0mm",
			false,
			false

        };
		ret.Items = items;
		ret.ItemsElementName = new ItemsChoiceType19[]
        {
            ItemsChoiceType19.MatrixColumns,
            ItemsChoiceType19.DataSetName,
            ItemsChoiceType19.RowGroupings,
			ItemsChoiceType19.ColumnGroupings,
			ItemsChoiceType19.Corner,
			ItemsChoiceType19.MatrixRows,
			ItemsChoiceType19.Width,
			ItemsChoiceType19.Top,
			ItemsChoiceType19.Height,
			ItemsChoiceType19.Left,
			ItemsChoiceType19.PageBreakAtStart,
			ItemsChoiceType19.PageBreakAtEnd
        };

		Top += wielkosc;
		return ret;
	}

	///-----------------------------------------------------------------------------------
	///
	protected virtual string CreateMatrixDataSetName()
	{
		return "DummyDataSet";
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.CornerType CreateMatrixCorner()
	{
		// The corner holds report items with one nested table from CreateMatrixCornerTable.
		Rdl.CornerType retItem = new CornerType();
		retItem.Items = new object[]
        {
            CreateMatrixCornerReportItems()
        };
		return retItem;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.ReportItemsType CreateMatrixCornerReportItems()
	{
		Rdl.ReportItemsType ret = new ReportItemsType();
		ret.Items = new object[] { CreateMatrixCornerTable() };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TableType CreateMatrixCornerTable()
	{

		// The corner table does not reset wielkosc. It starts from the value CreateMatrix set and
		// adds its header row to it.
		Rdl.TableType ret = new TableType();
		ret.Name = "Tabela_" + Numeracja_Komorek;
		// The corner table has columns and a header only, with no details or footer, on the same
		// dataset, 2 mm from the left and 150 mm wide.
		object[] items = new object[]
        {
            CreateMatrixCornerTableColumns(),
			CreateMatrixCornerTableHeader(),
            "DummyDataSet",
			Top + "mm",
			2 + "mm",
			150 + "mm"
        };
		ret.Items = items;
		ret.ItemsElementName = new ItemsChoiceType21[]
        {
            ItemsChoiceType21.TableColumns,
			ItemsChoiceType21.Header,
            ItemsChoiceType21.DataSetName,
            ItemsChoiceType21.Top,
			ItemsChoiceType21.Left,
			ItemsChoiceType21.Width
        };

		Top += wielkosc;

		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.HeaderType CreateMatrixCornerTableHeader()
	{
		Rdl.HeaderType ret = new HeaderType();

		ret.Items = new object[2]
        {
            CreateMatrixCornerTableHeadersRows(),
            true
        };
		ret.ItemsElementName = new ItemsChoiceType20[2]
        {
            ItemsChoiceType20.TableRows,
            ItemsChoiceType20.RepeatOnNewPage
        };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TableRowsType CreateMatrixCornerTableHeadersRows()
	{
		Rdl.TableRowsType ret = new TableRowsType();
		ret.TableRow = new TableRowType[]
            {
              CreateMatrixCornerTableHeadersRow()
            };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TableRowType CreateMatrixCornerTableHeadersRow()
	{
		// Adds the corner header row's height to wielkosc before the corner table moves Top.
		wielkosc += Wysokosc_Wiersza;
		Rdl.TableRowType ret = new TableRowType();
		ret.Items = new object[] { CreateMatrixCornerTableHeadersCells(), Wysokosc_Wiersza + "mm" };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TableCellsType CreateMatrixCornerTableHeadersCells()
	{
		Rdl.TableCellsType ret = new TableCellsType();
		object o = new object();
		ret.TableCell = new TableCellType[1] { CreateMatrixCornerTableHeadersCell(o) };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TableCellType CreateMatrixCornerTableHeadersCell(object o)
	{
		Rdl.TableCellType ret = new TableCellType();

		object[] items = new object[]
        {
            CreateMatrixCornerTableHeadersCellReportItems(o)
        };
		ret.Items = items;

		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TableCellType CreateMatrixCornerTableHeadersCell(uint span, object o)
	{
		Rdl.TableCellType ret = new TableCellType();

		if (span > 0)
			ret.Items = new object[] { span, CreateMatrixCornerTableHeadersCellReportItems(o) };
		else
			ret.Items = new object[] { CreateMatrixCornerTableHeadersCellReportItems(o) };

		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.ReportItemsType CreateMatrixCornerTableHeadersCellReportItems(object o)
	{
		Rdl.ReportItemsType ret = new ReportItemsType();
		ret.Items = new object[] { CreateMatrixCornerTableHeadersCellTextbox(o) };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TextboxType CreateMatrixCornerTableHeadersCellTextbox(object o)
	{
		Rdl.TextboxType ret = new TextboxType();
		ret.Name = "TableDetailsCellTextbox_" + Numeracja_Komorek;
		string value = "";

		object[] items = new object[3]
        {
            value,
			CreateStyle(),
            true
        };
		ret.Items = items;
		ret.ItemsElementName = new ItemsChoiceType14[3]
        {
            ItemsChoiceType14.Value,
            ItemsChoiceType14.Style,
            ItemsChoiceType14.CanGrow
        };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TableColumnsType CreateMatrixCornerTableColumns()
	{
		// A single 10 mm column, the same as CreateTableColumns.
		Rdl.TableColumnsType ret = new TableColumnsType();
		ret.TableColumn = new TableColumnType[1] { CreateTableColumn(10) };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TextboxType CreateMatrixCornerTextbox()
	{
		Rdl.TextboxType ret = new TextboxType();
		ret.Name = "MatrixCornerTextbox_" + Numeracja_Komorek;
		string value = "!!! CORNER";
		object[] items = new object[3]
        {
            value,
            CreateStyle(),
            true
        };
		ret.Items = items;
		ret.ItemsElementName = new ItemsChoiceType14[3]
        {
            ItemsChoiceType14.Value,
            ItemsChoiceType14.Style,
            ItemsChoiceType14.CanGrow
        };
		return ret;
	}


	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.ColumnGroupingsType CreateMatrixColumnGroupings()
	{
		Rdl.ColumnGroupingsType ret = new ColumnGroupingsType();
		object o = new object();
		// One column grouping, built with a fresh data object.
		ret.ColumnGrouping = new ColumnGroupingType[1]
            {
                CreateMatrixColumnGrouping(o)
            };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.ColumnGroupingType CreateMatrixColumnGrouping(object o)
	{
		Rdl.ColumnGroupingType ret = new ColumnGroupingType();
		// A dynamic column grouping followed by its header height, 1mm.
		ret.Items = new object[] { CreateMatrixColumnGroupingDynamic(o), "1mm" };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.StaticColumnsType CreateMatrixColumnGroupingStatic(object o)
	{
		Rdl.StaticColumnsType ret = new StaticColumnsType();
		// Static columns with one column whose textbox starts empty.
		ret.StaticColumn = new StaticColumnType[1]
            {
                CreateMatrixColumnGroupingStaticColumn(o)
            };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.StaticColumnType CreateMatrixColumnGroupingStaticColumn(object o)
	{
		Rdl.StaticColumnType ret = new StaticColumnType();

		object[] items = new object[]
        {
            CreateMatrixColumnGroupingStaticReportItems(o)
        };
		ret.Items = items;

		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.ReportItemsType CreateMatrixColumnGroupingStaticReportItems(object o)
	{
		Rdl.ReportItemsType ret = new ReportItemsType();
		ret.Items = new object[] { CreateMatrixColumnRowGroupingStaticCellTextbox(o) };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TextboxType CreateMatrixColumnRowGroupingStaticCellTextbox(object o)
	{
		Rdl.TextboxType ret = new TextboxType();
		ret.Name = "MatrixColumnGroupingStaticCell_" + Numeracja_Komorek;
		string value = "";
		object[] items = new object[3]
        {
            value,
			CreateStyle(),
            true
        };
		ret.Items = items;
		ret.ItemsElementName = new ItemsChoiceType14[3]
        {
            ItemsChoiceType14.Value,
            ItemsChoiceType14.Style,
            ItemsChoiceType14.CanGrow
        };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.DynamicColumnsRowsType CreateMatrixColumnGroupingDynamic(object o)
	{
		Rdl.DynamicColumnsRowsType ret = new DynamicColumnsRowsType();

		// The dynamic columns take their grouping first and their header report items second.
		ret.Items = new object[]
        {
			CreateMatrixColumnGroupingDynnamicGrouping(o),
            CreateMatrixColumnGroupingDynnamicReportItems(o)
        };

		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.ReportItemsType CreateMatrixColumnGroupingDynnamicReportItems(object o)
	{
		Rdl.ReportItemsType ret = new ReportItemsType();
		ret.Items = new object[] { CreateMatrixColumnRowGroupingDynamicCellTextbox(o) };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TextboxType CreateMatrixColumnRowGroupingDynamicCellTextbox(object o)
	{
		Rdl.TextboxType ret = new TextboxType();
		ret.Name = "MatrixColumnGroupingDynamicCell_" + Numeracja_Komorek;
		string value = "";
		object[] items = new object[3]
        {
            value,
            CreateStyle(),
            true
        };
		ret.Items = items;
		ret.ItemsElementName = new ItemsChoiceType14[3]
        {
            ItemsChoiceType14.Value,
            ItemsChoiceType14.Style,
            ItemsChoiceType14.CanGrow
        };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.GroupingType CreateMatrixColumnGroupingDynnamicGrouping(object o)
	{
		Rdl.GroupingType ret = new GroupingType();
		ret.Name = "MatrixGroupingColumn_" + Numeracja_Komorek;
		ret.Items = new object[]
        {
            CreateMatrixColumnGroupingDynnamicGroupingExpressions(o)
        };
		ret.ItemsElementName = new ItemsChoiceType17[]
        {
            ItemsChoiceType17.GroupExpressions
        };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.GroupExpressionsType CreateMatrixColumnGroupingDynnamicGroupingExpressions(object o)
	{
		Rdl.GroupExpressionsType ret = new GroupExpressionsType();
		// The group expression is a single space rather than an expression starting with =. Every
		// row therefore has the same constant value and falls into one column group.
		ret.GroupExpression = new string[]
            {
                " "
            };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.RowGroupingsType CreateMatrixRowGroupings()
	{
		Rdl.RowGroupingsType ret = new RowGroupingsType();
		object o = new object();
		ret.RowGrouping = new RowGroupingType[1]
            {
                CreateMatrixRowGrouping(o)
            };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.RowGroupingType CreateMatrixRowGrouping(object o)
	{
		Rdl.RowGroupingType ret = new RowGroupingType();
		// The second item of a row grouping is its width, here 1mm.
		ret.Items = new object[] { CreateMatrixRowGroupingDynamic(o), "1mm" };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.DynamicColumnsRowsType CreateMatrixRowGroupingDynamic(object o)
	{
		Rdl.DynamicColumnsRowsType ret = new DynamicColumnsRowsType();

		ret.Items = new object[]
        {
			CreateMatrixRowGroupingDynnamicGrouping(o),
            CreateMatrixRowGroupingDynnamicReportItems(o)
        };

		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.ReportItemsType CreateMatrixRowGroupingDynnamicReportItems(object o)
	{
		Rdl.ReportItemsType ret = new ReportItemsType();
		ret.Items = new object[] { CreateMatrixRowGroupingDynamicCellTextbox(o) };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TextboxType CreateMatrixRowGroupingDynamicCellTextbox(object o)
	{
		Rdl.TextboxType ret = new TextboxType();
		ret.Name = "MatrixRowGroupingCell_" + Numeracja_Komorek;
		string value = "";
		object[] items = new object[3]
        {
            value,
            CreateStyle(),
            true
        };
		ret.Items = items;
		ret.ItemsElementName = new ItemsChoiceType14[3]
        {
            ItemsChoiceType14.Value,
            ItemsChoiceType14.Style,
            ItemsChoiceType14.CanGrow
        };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.GroupingType CreateMatrixRowGroupingDynnamicGrouping(object o)
	{
		Rdl.GroupingType ret = new GroupingType();
		ret.Name = "MatrixGroupingRow_" + Numeracja_Komorek;
		ret.Items = new object[]
        {
            CreateMatrixRowGroupingDynamicGroupingExpressions(o)
        };

		ret.ItemsElementName = new ItemsChoiceType17[]
        {
            ItemsChoiceType17.GroupExpressions
        };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.GroupExpressionsType CreateMatrixRowGroupingDynamicGroupingExpressions(object o)
	{
		Rdl.GroupExpressionsType ret = new GroupExpressionsType();
		// Same constant single-space expression, so all rows form one row group.
		ret.GroupExpression = new string[]
            {
                " "
            };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.MatrixColumnsType CreateMatrixColumns()
	{
		Rdl.MatrixColumnsType ret = new MatrixColumnsType();
		object o = new object();
		ret.MatrixColumn = new MatrixColumnType[]
            {
                CreateMatrixColumn(o)
            };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.MatrixColumnType CreateMatrixColumn(object o)
	{
		Rdl.MatrixColumnType ret = new MatrixColumnType();
		ret.Items = new object[]
            {
                "1mm" // szerokosc kolumny matrycy wynikowej
            };

		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.MatrixCellsType CreateMatrixColumnCells()
	{
		Rdl.MatrixCellsType ret = new MatrixCellsType();
		ret.MatrixCell = new MatrixCellType[]
                {
                    CreateMatrixColumnCell()
                };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.MatrixCellType CreateMatrixColumnCell()
	{
		Rdl.MatrixCellType ret = new MatrixCellType();
		ret.Items = new object[]
                {
                    CreateMatrixColumnCellReportItems()
                };

		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.ReportItemsType CreateMatrixColumnCellReportItems()
	{
		Rdl.ReportItemsType ret = new ReportItemsType();
		ret.Items = new object[] { CreateMatrixColumnCellTextbox() };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TextboxType CreateMatrixColumnCellTextbox()
	{
		Rdl.TextboxType ret = new TextboxType();
		ret.Name = "MatrixColumnCell_" + Numeracja_Komorek;
		string value = "";
		object[] items = new object[3]
        {
            value,
            CreateStyle(),
            true
        };
		ret.Items = items;
		ret.ItemsElementName = new ItemsChoiceType14[3]
        {
            ItemsChoiceType14.Value,
            ItemsChoiceType14.Style,
            ItemsChoiceType14.CanGrow
        };
		return ret;
	}


	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.MatrixRowsType CreateMatrixRows()
	{
		Rdl.MatrixRowsType ret = new MatrixRowsType();
		ret.MatrixRow = new MatrixRowType[]
                {
                    CreateMatrixRow()
                };


		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.MatrixRowType CreateMatrixRow()
	{
		Rdl.MatrixRowType ret = new MatrixRowType();
		// Adds the matrix data row's height to wielkosc, which CreateMatrix then adds to Top.
		wielkosc += Wysokosc_Wiersza;
		ret.Items = new object[]
                {
					CreateMatrixRowCells(), 
					Wysokosc_Wiersza + "mm"   // wysokosc wiersza matrycy wynikowej
                };


		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.MatrixCellsType CreateMatrixRowCells()
	{
		Rdl.MatrixCellsType ret = new MatrixCellsType();
		object o = new object();
		// One data cell per matrix row, built with a fresh data object.
		ret.MatrixCell = new MatrixCellType[1]{
                    CreateMatrixRowCell(o)
                };

		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.MatrixCellType CreateMatrixRowCell(object o)
	{
		Rdl.MatrixCellType ret = new MatrixCellType();
		ret.Items = new object[]
                {
                    CreateMatrixRowCellReportItems(o)
                };

		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.ReportItemsType CreateMatrixRowCellReportItems(object o)
	{
		Rdl.ReportItemsType ret = new ReportItemsType();
		ret.Items = new object[] { CreateMatrixRowCellTextbox(o) };
		return ret;
	}

	///----------------------------------------------------------------------------------
	///
	protected virtual Rdl.TextboxType CreateMatrixRowCellTextbox(object o)
	{
		// Matrix data cells start with empty text, the default style and CanGrow true.
		Rdl.TextboxType ret = new TextboxType();
		ret.Name = "MatrixRowCell_" + Numeracja_Komorek;
		string value = "";
		  
		object[] items = new object[3]
        {
			value,
            CreateStyle(),
            true
        };
		ret.Items = items;
		ret.ItemsElementName = new ItemsChoiceType14[3]
        {
            ItemsChoiceType14.Value,
            ItemsChoiceType14.Style,
            ItemsChoiceType14.CanGrow
        };
		return ret;
	}
}
