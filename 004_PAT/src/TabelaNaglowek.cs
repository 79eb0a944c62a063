using System.Collections.Generic;

/// <summary>
/// A table header of several rows whose columns may span rows: the column widths in mm, and for
/// each row its columns with their width and the number of rows they span (0: covered by a
/// column of an earlier row). Each header row is 5 mm high.
/// </summary>
public class TabelaNaglowek
{
    public List<int> szerokosci_kolumn = new List<int>();
    public List<Wiersz> wiersze = new List<Wiersz>();

    public int Szerokosc
    {
        get
        {
            int suma = 0;
            foreach (int s in szerokosci_kolumn)
                suma += s;
            return suma;
        }
    }

    public int Wysokosc { get { return wiersze.Count * 5; } }

    public class Wiersz
    {
        public List<Kolumna> kolumny = new List<Kolumna>();

        public class Kolumna
        {
            public int hspan;
            public int width;
        }
    }
}
