/*
 * Starts the real main window against a temporary data folder that the registry value
 * Mandantenverzeichnis points to, and reads the window's private fields by reflection. The
 * constructor sets that value and keeps the old one; Dispose puts the old value back or deletes
 * it, and removes the folder. In the empty folder MainForm creates the sample client bsp.sal. One
 * test checks that client and the window's labels; the other types a salary and checks that the
 * shown netto is gross minus the shown deductions. Each test ends with Schliessen, so disposing
 * the form does not stop to ask about saving.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BC;
using Microsoft.Win32;
using Xunit;

// The main window as Renverio.exe's Main builds it; the data folder is the one the program reads
// from HKLM\Software\Microlobu\Mandantenverzeichnis (under Mono a file in /etc/mono/registry).
public class MainFormTests : IDisposable
{
    readonly string root = Path.Combine(Path.GetTempPath(), "renverio-" + Guid.NewGuid().ToString("N"));
    readonly string dir;
    readonly RegistryKey key;
    /// <summary>
    /// The value before the test, or null if there was none; Dispose uses it to restore the value
    /// or delete it.
    /// </summary>
    readonly object vorher;

    public MainFormTests()
    {
        // The folder exists already, so the start shows no "Beispielmandant angelegt" box; the
        // backups go into it ("mandant/Vorjahr").
        dir = Path.Combine(root, "mandant");
        Directory.CreateDirectory(dir);
        key = Registry.LocalMachine.CreateSubKey(@"Software\Microlobu");
        vorher = key.GetValue("Mandantenverzeichnis");
        key.SetValue("Mandantenverzeichnis", dir);
    }

    public void Dispose()
    {
        if (vorher == null)
            key.DeleteValue("Mandantenverzeichnis", false);
        else
            key.SetValue("Mandantenverzeichnis", vorher);
        key.Close();
        Directory.Delete(root, true);
    }

    static T Feld<T>(Form f, string name)
    {
        // Looks up a non-public instance field of the form's own type by name and casts it; a
        // wrong name fails with an exception.
        return (T)f.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
    }

    static void Schliessen(Form f)
    {
        // Nothing of the temporary client needs saving; closing must not ask.
        Feld<SyroZa.Renverio>(f, "renverio").dontsave = true;
        f.Dispose();
    }

    [Fact]
    public void FirstStartCreatesAndShowsTheSampleClient()
    {
        Renverio.MainForm f = new Renverio.MainForm();
        try
        {
            SyroZa.Renverio renverio = Feld<SyroZa.Renverio>(f, "renverio");
            Assert.Equal(Path.Combine(dir, "bsp.sal"), renverio.filename);
            Assert.True(File.Exists(renverio.filename));
            Assert.Equal(renverio.monate.letzter.ToString(), Feld<Label>(f, "labelAktMonat").Text);
            // The month label shows the month and a two-digit year, for example 01/24 for
            // programmjahr 2024.
            Assert.Equal("01/" + (renverio.programmjahr % 100), Feld<Label>(f, "labelAktMonat").Text);
            Assert.Equal("Jedermann, E.", Feld<ComboBox>(f, "Personen").Text);
            renverio.checkKeys();   // the sample client can be saved on closing
        }
        finally
        {
            Schliessen(f);
        }
    }

    [Fact]
    public void SalaryTypedOnTheMainWindowShowsTheComputedNetto()
    {
        Renverio.MainForm f = new Renverio.MainForm();
        try
        {
            f.Show();
            Assert.Equal("Gehalt", Feld<ComboBox>(f, "bezug0Lohnart").Text);
            // The labels read below already reflect this amount, so setting the text is enough to
            // recompute.
            Feld<XTextBox>(f, "bezug0Betrag").Text = "3.000,00";

            long brutto = StrFn.CurrencyInt(Feld<Label>(f, "Brutto").Text);
            long netto = StrFn.CurrencyInt(Feld<Label>(f, "Netto").Text);
            long lst = StrFn.CurrencyInt(Feld<Label>(f, "Lst").Text);
            long abzuege = 0;
            // Sums the seven deduction labels; netto must equal brutto minus exactly these.
            foreach (string name in new[] { "Lst", "Kist", "Solz", "Kv", "Rv", "Av", "Pv" })
                abzuege += StrFn.CurrencyInt(Feld<Label>(f, name).Text);
            Assert.Equal(300000, brutto);
            Assert.True(lst > 0, "Lohnsteuer");
            Assert.True(StrFn.CurrencyInt(Feld<Label>(f, "Rv").Text) > 0, "Rentenversicherung");
            Assert.Equal(brutto - abzuege, netto);
            // Auszahlung must show the same amount as Netto.
            Assert.Equal(netto, StrFn.CurrencyInt(Feld<Label>(f, "Auszahlung").Text));
        }
        finally
        {
            Schliessen(f);
        }
    }
}
