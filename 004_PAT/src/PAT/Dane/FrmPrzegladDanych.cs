namespace PAT.Dane
{
    /// <summary>
    /// Okno przeglądu wyników z miernika (transfer danych). Cały kod jest w FrmPrzegladDanychBase.
    /// </summary>
    public class FrmPrzegladDanych : FrmPrzegladDanychBase
    {
    }
}
