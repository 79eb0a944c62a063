/*
 * Checks a first start: demo mode, the demo companies database file beside the executable holding
 * one company, an open company database, and a window title containing Program.RegByName.
 */
using System.IO;
using PAT;
using Xunit;

public class StartTests
{
    [Fact]
    public void FirstStartRunsInDemoModeWithTheDemoDatabaseAndItsFirstCompany()
    {
        FrmMain main = App.Main;
        Assert.True(Program.Demo);
        Assert.True(File.Exists(Path.Combine(App.Exe, "BazaDemo", "Firmy.mdb")));
        Assert.Equal(1, Program.CompaniesDatabase.GetCompaniesTable("*").Rows.Count);
        Assert.NotNull(Program.CompanyDatabase);
        Assert.Contains(Program.RegByName, App.Ui(() => main.Text));
    }
}
