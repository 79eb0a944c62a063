/*
 * Collects the style settings of one report cell and turns them into an Rdl.StyleType through
 * ToStyl. Colours, font, padding and alignment start from Report's static defaults. The border
 * flag passed to the constructor decides what the border helpers put into any side left null.
 * Because ToStyl calls those helpers, each call also writes the chosen defaults back into the
 * public border fields, so a second call sees them as already set.
 */
using System.Collections.Generic;
using System.Linq;


public class Styl
{
    /// <summary>
    /// Set only by the constructor. False gives white border colours and forces every border style
    /// to None.
    /// </summary>
    bool czy_widoczne_obramowanie = true;

    public string BackgroundColor = Report.BackgroundColor;
    public string Color = Report.TextColor;

    public string Obramowanie_top;
    public string Obramowanie_bottom;
    public string Obramowanie_left;
    public string Obramowanie_right;

    public int Obramowanie_szerokosc_top = 1;
    public int Obramowanie_szerokosc_bottom = 1;
    public int Obramowanie_szerokosc_left = 1;
    public int Obramowanie_szerokosc_right = 1;

    public string KolorObramowania_top;
    public string KolorObramowania_bottom;
    public string KolorObramowania_left;
    public string KolorObramowania_right;

    public string FontFamily = Report.FontFamily;
    public int FontSize = Report.FontSize;
    public string FontStyle = Report.FontStyle;
    public string FontWeight = Report.FontWeight;

    public int PaddingBottom = Report.padding;
    public int PaddingLeft = Report.padding;
    public int PaddingRight = Report.padding;
    public int PaddingTop = Report.padding;

    public string TextAlign = Report.TextAlign;
    public string VerticalAlign = Report.VerticalAlign;

    public Styl(bool _czy_widoczne_obramowanie)
    {
        czy_widoczne_obramowanie = _czy_widoczne_obramowanie;
    }

    /// <summary>
    /// Fills each null side with Black, or with White when borders are hidden, and stores it in the
    /// field. A side that was set explicitly keeps its colour.
    /// </summary>
    Rdl.BorderColorStyleWidthType KolorObramowania()
    {
        string default_border_color = "Black";
        if (czy_widoczne_obramowanie == false)
            default_border_color = "White";

        if (KolorObramowania_top == null)
            KolorObramowania_top = default_border_color;
        if (KolorObramowania_bottom == null)
            KolorObramowania_bottom = default_border_color;
        if (KolorObramowania_left == null)
            KolorObramowania_left = default_border_color;
        if (KolorObramowania_right == null)
            KolorObramowania_right = default_border_color;


        // Items and ItemsElementName are parallel arrays: the value at position i belongs to the
        // side named at position i, so both must keep the same order.
        Rdl.BorderColorStyleWidthType w = new Rdl.BorderColorStyleWidthType
        {
            Items = new object[]
            {
                KolorObramowania_top, KolorObramowania_bottom, KolorObramowania_left, KolorObramowania_right
            },
            ItemsElementName = new Rdl.ItemsChoiceType3[]
            {
                Rdl.ItemsChoiceType3.Top, Rdl.ItemsChoiceType3.Bottom, Rdl.ItemsChoiceType3.Left, Rdl.ItemsChoiceType3.Right
            }
        };

        return w;
    }

    Rdl.BorderColorStyleWidthType Obramowanie()
    {
        string default_border_style = "Solid";
        // Hidden borders override even explicitly set styles, unlike the colour method above,
        // which only fills nulls.
        if (czy_widoczne_obramowanie == false)
        {
            default_border_style = "None";
            Obramowanie_top = default_border_style;
            Obramowanie_bottom = default_border_style;
            Obramowanie_left = default_border_style;
            Obramowanie_right = default_border_style;
        }

        if (Obramowanie_top == null)
            Obramowanie_top = default_border_style;
        if (Obramowanie_bottom == null)
            Obramowanie_bottom = default_border_style;
        if (Obramowanie_left == null)
            Obramowanie_left = default_border_style;
        if (Obramowanie_right == null)
            Obramowanie_right = default_border_style;


        Rdl.BorderColorStyleWidthType w = new Rdl.BorderColorStyleWidthType
        {
            Items = new object[]
            {
                Obramowanie_top, Obramowanie_bottom, Obramowanie_left, Obramowanie_right
            },
            ItemsElementName = new Rdl.ItemsChoiceType3[]
            {
                Rdl.ItemsChoiceType3.Top, Rdl.ItemsChoiceType3.Bottom, Rdl.ItemsChoiceType3.Left, Rdl.ItemsChoiceType3.Right
            }
        };

        return w;
    }


    /// <summary>
    /// Widths are whole points, so the default of 1 becomes "1pt".
    /// </summary>
    Rdl.BorderColorStyleWidthType GruboscObramowania()
    {
        Rdl.BorderColorStyleWidthType w = new Rdl.BorderColorStyleWidthType
        {
            Items = new object[]
            {
                Obramowanie_szerokosc_top + "pt", Obramowanie_szerokosc_bottom + "pt", Obramowanie_szerokosc_left + "pt", Obramowanie_szerokosc_right + "pt"
            },

            ItemsElementName = new Rdl.ItemsChoiceType3[]
            {
                Rdl.ItemsChoiceType3.Top, Rdl.ItemsChoiceType3.Bottom, Rdl.ItemsChoiceType3.Left, Rdl.ItemsChoiceType3.Right
            }
        };

        return w;
    }


    /// <summary>
    /// Builds two lists side by side, one of values and one of element kinds. Each pair of Add
    /// calls must stay together so that o[i] is labelled by t[i].
    /// </summary>
    public Rdl.StyleType ToStyl()
    {
        Rdl.StyleType s = new Rdl.StyleType();

        List<object> o = new List<object>();
        List<Rdl.ItemsChoiceType5> t = new List<Rdl.ItemsChoiceType5>();

        // Background is written only when it differs from the exact string "White". The comparison
        // is case-sensitive, so "white" is still written.
        if (BackgroundColor != "White")
        {
            o.Add(BackgroundColor);
            t.Add(Rdl.ItemsChoiceType5.BackgroundColor);
        }

        o.Add(Color);
        t.Add(Rdl.ItemsChoiceType5.Color);


        o.Add(KolorObramowania());
        t.Add(Rdl.ItemsChoiceType5.BorderColor);

        o.Add(Obramowanie());
        t.Add(Rdl.ItemsChoiceType5.BorderStyle);

        o.Add(GruboscObramowania());
        t.Add(Rdl.ItemsChoiceType5.BorderWidth);

        o.Add(FontFamily);
        t.Add(Rdl.ItemsChoiceType5.FontFamily);

        // A FontSize of 10 becomes "10pt"; the padding values below are formatted the same way.
        o.Add(FontSize + "pt");
        t.Add(Rdl.ItemsChoiceType5.FontSize);

        o.Add(FontStyle);
        t.Add(Rdl.ItemsChoiceType5.FontStyle);

        o.Add(FontWeight);
        t.Add(Rdl.ItemsChoiceType5.FontWeight);

        o.Add(PaddingBottom + "pt");
        t.Add(Rdl.ItemsChoiceType5.PaddingBottom);

        o.Add(PaddingLeft + "pt");
        t.Add(Rdl.ItemsChoiceType5.PaddingLeft);

        o.Add(PaddingRight + "pt");
        t.Add(Rdl.ItemsChoiceType5.PaddingRight);

        o.Add(PaddingTop + "pt");
        t.Add(Rdl.ItemsChoiceType5.PaddingTop);

        o.Add(TextAlign);
        t.Add(Rdl.ItemsChoiceType5.TextAlign);

        o.Add(VerticalAlign);
        t.Add(Rdl.ItemsChoiceType5.VerticalAlign);

   

        // Both arrays come from the lists built above, so they have equal length and matching
        // order.
        s.Items = o.ToArray();
        s.ItemsElementName = t.ToArray();

        return s;
    }
}
