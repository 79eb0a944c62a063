using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;


/// <summary>
/// XML store of settings and texts. Under the root element every section is an element (a section
/// "A/B" is B nested in A) and every key an element of its section; a key's text is its "value"
/// attribute, its other attributes are its options, and the attributes of a section element are
/// the options of the section. In texts "/n" stands for a line break.
/// </summary>
public class Napisy
{
    XmlDocument doc = new XmlDocument();
    /// <summary>
    /// Null when nothing may be written: read from a stream, or a missing file not to be created.
    /// </summary>
    string plik;

    public Napisy(string plik, bool utworzJesliBrak)
        : this(plik, "Settings", utworzJesliBrak)
    {
    }

    /// <summary>
    /// A missing file gives an empty store with the given root; Save creates the file only when
    /// utworzJesliBrak is set.
    /// </summary>
    public Napisy(string plik, string korzen, bool utworzJesliBrak)
    {
        if (File.Exists(plik))
        {
            doc.Load(plik);
            this.plik = plik;
        }
        else
        {
            doc.AppendChild(doc.CreateElement(korzen));
            if (utworzJesliBrak)
                this.plik = plik;
        }
    }

    public Napisy(Stream strumien)
    {
        doc.Load(strumien);
    }

    public static string BezFormatowania(string tekst, string szukany, string zamiana)
    {
        return tekst.Replace(szukany, zamiana);
    }

    XmlElement Sekcja(string sekcja, bool utworz)
    {
        XmlElement element = doc.DocumentElement;
        foreach (string nazwa in sekcja.Split('/'))
            element = Element(element, nazwa, utworz);
        return element;
    }

    XmlElement Klucz(string sekcja, string klucz, bool utworz)
    {
        return Element(Sekcja(sekcja, utworz), klucz, utworz);
    }

    XmlElement Element(XmlElement rodzic, string nazwa, bool utworz)
    {
        if (rodzic == null)
            return null;
        string nazwaXml = XmlConvert.EncodeLocalName(nazwa);
        XmlElement element = rodzic[nazwaXml];
        if (element == null && utworz)
            element = (XmlElement)rodzic.AppendChild(doc.CreateElement(nazwaXml));
        return element;
    }

    public string ReadString(string sekcja, string klucz)
    {
        return ReadString(sekcja, klucz, "");
    }

    public string ReadString(string sekcja, string klucz, string domyslny)
    {
        return ReadString(sekcja, klucz, domyslny, true);
    }

    /// <summary>
    /// Without formatting the stored text comes back as it is, e.g. a folder path holding "/n".
    /// </summary>
    public string ReadString(string sekcja, string klucz, string domyslny, bool formatuj)
    {
        string wynik = ReadStringExactValue(sekcja, klucz, "value", domyslny);
        return formatuj && wynik != null ? wynik.Replace("/n", "\n") : wynik;
    }

    public string ReadStringExactValue(string sekcja, string klucz, string atrybut, string domyslny)
    {
        XmlElement element = Klucz(sekcja, klucz, false);
        return element != null && element.HasAttribute(atrybut) ? element.GetAttribute(atrybut) : domyslny;
    }

    public void WriteString(string sekcja, string klucz, string wartosc)
    {
        WriteExString(sekcja, klucz, "value", wartosc);
    }

    public void WriteExString(string sekcja, string klucz, string atrybut, string wartosc)
    {
        Klucz(sekcja, klucz, true).SetAttribute(atrybut, wartosc);
    }

    public string ReadSectionOpcje(string sekcja, string opcja, string domyslny)
    {
        XmlElement element = Sekcja(sekcja, false);
        return element != null && element.HasAttribute(opcja) ? element.GetAttribute(opcja) : domyslny;
    }

    public Color ReadRGB(string sekcja, string klucz, Color domyslny)
    {
        XmlElement element = Klucz(sekcja, klucz, false);
        if (element == null)
            return domyslny;
        return Color.FromArgb(int.Parse(element.GetAttribute("R")), int.Parse(element.GetAttribute("G")), int.Parse(element.GetAttribute("B")));
    }

    /// <summary>
    /// Names of the keys (or sub-sections) of a section in file order; empty when it is missing.
    /// </summary>
    public List<string> ReadeSection(string sekcja)
    {
        List<string> nazwy = new List<string>();
        XmlElement element = Sekcja(sekcja, false);
        if (element != null)
            foreach (XmlNode dziecko in element.ChildNodes)
                if (dziecko is XmlElement)
                    nazwy.Add(XmlConvert.DecodeName(dziecko.Name));
        return nazwy;
    }

    public List<string> ReadeSectionValues(string sekcja)
    {
        List<string> wartosci = new List<string>();
        foreach (string klucz in ReadeSection(sekcja))
            wartosci.Add(ReadStringExactValue(sekcja, klucz, "value", ""));
        return wartosci;
    }

    public int GetSectionItemsCount(string sekcja)
    {
        return ReadeSection(sekcja).Count;
    }

    /// <summary>
    /// Key names ordered by the integer in the given attribute. Keys without it are left out;
    /// two keys with the same number give null.
    /// </summary>
    public SortedList<object, string> GetSortedListFromSection(string atrybut, string sekcja)
    {
        SortedList<object, string> lista = new SortedList<object, string>();
        foreach (string klucz in ReadeSection(sekcja))
        {
            int numer;
            if (!int.TryParse(ReadStringExactValue(sekcja, klucz, atrybut, ""), out numer))
                continue;
            if (lista.ContainsKey(numer))
                return null;
            lista.Add(numer, klucz);
        }
        return lista;
    }

    public XmlNode GetXmlNode(string sekcja, string klucz)
    {
        return Klucz(sekcja, klucz, false);
    }

    public void DeletePoleWSekcji(string sekcja, string klucz)
    {
        XmlElement element = Klucz(sekcja, klucz, false);
        if (element != null)
            element.ParentNode.RemoveChild(element);
    }

    public void RemoveSection(string sekcja)
    {
        XmlElement element = Sekcja(sekcja, false);
        if (element != null)
            element.ParentNode.RemoveChild(element);
    }

    /// <summary>
    /// A list is kept as the sub-section sekcja/nazwa holding one key per item, in order.
    /// </summary>
    public void WriteAllValues(string sekcja, string nazwa, List<string> wartosci)
    {
        RemoveSection(sekcja + "/" + nazwa);
        for (int i = 0; i < wartosci.Count; i++)
            WriteString(sekcja + "/" + nazwa, "v" + i, wartosci[i]);
    }

    public List<string> ReadAllValues(string sekcja, string nazwa)
    {
        return ReadeSectionValues(sekcja + "/" + nazwa);
    }

    public List<string> ReadAllSectionName(string sekcja)
    {
        return ReadeSection(sekcja);
    }

    public List<List<string>> ReadeSectionNamesAndAllValues(string sekcja)
    {
        List<List<string>> listy = new List<List<string>>();
        foreach (string nazwa in ReadeSection(sekcja))
            listy.Add(ReadAllValues(sekcja, nazwa));
        return listy;
    }

    public void Save()
    {
        if (plik != null)
            doc.Save(plik);
    }
}
