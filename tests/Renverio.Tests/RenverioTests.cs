/*
 * Checks that a client file survives being created, closed, found through the client list and
 * opened again, and that a new month must follow the previous one. Each test runs in its own
 * temporary directory, made in the constructor and deleted with its contents in Dispose.
 */
using System;
using System.IO;
using SyroZa;
using Xunit;

public class RenverioTests : IDisposable
{
    /// <summary>
    /// A new Guid for each test instance gives every test an empty directory of its own.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "renverio-" + Guid.NewGuid().ToString("N"));

    public RenverioTests()
    {
        Directory.CreateDirectory(dir);
    }

    public void Dispose()
    {
        Directory.Delete(dir, true);
    }

    // A client as MandantNeu, "Monat neu" and Personen "Neu" build it, saved by close and found
    // again by the next start through the client list.
    [Fact]
    public void ClientFileKeepsMonthPersonAndPayItem()
    {
        SyroZa.Renverio renverio = new SyroZa.Renverio(dir);
        renverio.create(Path.Combine(dir, "bsp.sal"), 2024, 1);
        renverio.close();
        // Backdating bsp.sal by an hour leaves 100.sal as the newer file, and getLastOpened is
        // expected to return it below.
        File.SetLastWriteTime(Path.Combine(dir, "bsp.sal"), DateTime.Now.AddHours(-1));

        string file = Path.Combine(dir, "100.sal");
        renverio.create(file, 2024, 1);
        renverio.fst.listname = "Muster GmbH";
        Monat akt = renverio.monate.letzter;
        // This computes the month after the last one. January 2024 gives (1 % 12) + 1 = 2 in 2024,
        // while December would give month 1 of the following year.
        renverio.monate.neu(akt.jahr + (akt.monat == 12 ? 1 : 0), (akt.monat % 12) + 1);
        Monat monat = renverio.monate.letzter;
        Person person = monat.personen.neu(renverio.fst.kistrk);
        person.name = "Muster, Max";
        person.nr = renverio.neuePersNr();
        person.an.monat = monat.monat;
        person.an.jahr = monat.jahr;
        person.an.bezuege[0].betrag = 250000;
        person.an.bezuege[0].lohnart = 1;
        renverio.checkKeys();
        renverio.close();

        string last = SyroZa.Renverio.Mandantenliste.getLastOpened(dir);
        Assert.Equal(file, last);
        SyroZa.Renverio reopened = new SyroZa.Renverio(dir);
        reopened.open(last);
        Assert.Equal("100", reopened.maName);
        // There are two months: the January from create and the February added above.
        Assert.Equal(2, reopened.monate.Count);
        Person p = reopened.monate.letzter.personen[person.key];
        Assert.Equal("Muster, Max", p.name);
        Assert.Equal("1", p.nr);
        Assert.Equal(250000, p.an.bezuege[0].betrag);
        Assert.Equal("Gehalt", reopened.lohnarten[p.an.bezuege[0].lohnart].name);

        SyroZa.Renverio.Mandantenliste.Mandant[] liste = SyroZa.Renverio.Mandantenliste.getListe(dir);
        Assert.Equal(new[] { "100", "bsp" }, Array.ConvertAll(liste, m => m.name));
        Assert.Equal("Muster GmbH", liste[0].listname);
        Assert.Equal(file, liste[0].filename);
    }

    // A new month must follow the last one: December to January is fine, a gap or a repeat is not.
    [Fact]
    public void NewMonthMustFollowTheLastOne()
    {
        SyroZa.Renverio renverio = new SyroZa.Renverio(dir);
        renverio.create(Path.Combine(dir, "100.sal"), 2024, 12);
        renverio.monate.neu(2025, 1);
        // March after January skips February, and a second January repeats one. Both calls throw
        // and add no month, so the count stays at 2.
        Assert.Throws<Exception>(() => renverio.monate.neu(2025, 3));
        Assert.Throws<Exception>(() => renverio.monate.neu(2025, 1));
        Assert.Equal(2, renverio.monate.Count);
    }
}
