/*
 * Handles the events of the Personen form, which edits person data for the current month. Changing
 * the selected person or bank slot runs datenAusDialog and then datenInDialog, and the bank
 * helpers track in displayedBank which bank slot's fields are on screen. Several handlers open
 * sub-dialogs for funds, insurance data and occupations and copy their results back into the form.
 * Changing the U1 stage takes two steps: a link unlocks the combo box, then its change handler
 * confirms and applies the stage to every person of the same fund. Other handlers copy a person,
 * carry a new hire back into earlier months, import wage lines from a semicolon-separated file,
 * and show info texts.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using BC;
using SyroZa;

namespace Renverio
{
  public partial class Personen : System.Windows.Forms.Form
  {
    /// <summary>
    /// Runs datenAusDialog before datenInDialog, the same pair and order that
    /// Bank_SelectedIndexChanged uses.
    /// </summary>
    private void Person_SelectedIndexChanged(object sender, EventArgs e)
    {
      datenAusDialog();
      datenInDialog();
    }

    private void Ok_Click(object sender, EventArgs e)
    {
      datenAusDialog();
      // The person checks run only when renverio.cert is set. Otherwise Ok only calls
      // datenAusDialog.
      if (renverio.cert)
      {
        PersonChecks();
      }
    }

    private void kkButton_Click(object sender, EventArgs e)
    {
      // The dialog starts from the fund text currently in Kkasse. On OK, the chosen key dlg.bn and
      // the fund name are written to both the health fund field and the levy fund field.
      Kkassen dlg = new Kkassen(renverio, Kkasse.Text, monat);
      if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        Kkasse.Text = dlg.bn + " " + renverio.kkassen[dlg.bn].name;
        Umlagekasse.Text = dlg.bn + " " + renverio.kkassen[dlg.bn].name;
      }
      // The stage lookup uses dlg.bn after the dialog closes. Any exception here, for example from
      // a cast or a failed lookup, is swallowed, and the stage stays as it was.
      try
      {
        // Umlagestufe ändern
        SyroZa.Person person = (SyroZa.Person)Person.SelectedItem;
        int uStufe = renverio.getUmlagestufe(monat, person, dlg.bn);
        // A result of 0 or less leaves the stage alone. The combo box is zero-based, so stage 1
        // shows as index 0 and stage 3 as index 2.
        if (uStufe > 0)
        {
          person.an.umlagestufe = uStufe;
          U1Stufe.SelectedIndex = (int)person.an.umlagestufe-1;
        }
      }
      catch { }
    }

    private void ukButton_Click(object sender, EventArgs e)
    {
      // Unlike kkButton_Click, this dialog only changes the levy fund field and leaves Kkasse as
      // it is. The stage refresh that follows works the same way.
      Kkassen dlg = new Kkassen(renverio, Umlagekasse.Text, monat);
      if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        Umlagekasse.Text = dlg.bn + " " + renverio.kkassen[dlg.bn].name;
      }
      try
      {
        // Umlagestufe ändern
        SyroZa.Person person = (SyroZa.Person)Person.SelectedItem;
        int uStufe = renverio.getUmlagestufe(monat, person, dlg.bn);
        if (uStufe > 0)
        {
          person.an.umlagestufe = uStufe;
          U1Stufe.SelectedIndex = (int)person.an.umlagestufe-1;
        }
      }
      catch { }
    }

    private void button1_Click(object sender, EventArgs e)
    {
      // Writes the same fixed code into both the health fund field and the levy fund field.
      Kkasse.Text = "98000006";
      Umlagekasse.Text = "98000006";
    }

    private void vswButton_Click(object sender, EventArgs e)
    {
      SyroZa.Person person = (SyroZa.Person)Person.SelectedItem;
      Vsw vswDialog = new Vsw(renverio, person);
      if (vswDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        // Only an OK result reloads the form, so changes made in the Vsw dialog show up. A cancel
        // leaves the form as it is.
        datenInDialog();
        return;
      }
    }

    private void Resturlaub_TextChanged(object sender, System.EventArgs e)
    {
      // Builds a fresh Urlaub value from the current field texts and shows its resturlaubNeu. Each
      // call recomputes from scratch, so nothing from earlier edits is kept.
      SyroZa.Person.Urlaub u = new SyroZa.Person.Urlaub();
      // An empty Von or Bis field reads as "0" (XTextBox, whole-number mode that hides its zero).
      u.resturlaub = (int)StrFn.CurrencyInt(Resturlaub.Text);
      u.zugang = (int)StrFn.CurrencyInt(Zugang.Text);
      // The Von and Bis fields go through Convert.ToInt32, which throws a FormatException on text
      // that isn't a whole number. The day and amount fields go through StrFn.CurrencyInt instead.
      u.von1 = Convert.ToInt32(Von1.Text);
      u.bis1 = Convert.ToInt32(Bis1.Text);
      u.tage1 = (int)StrFn.CurrencyInt(Tage1.Text);
      u.von2 = Convert.ToInt32(Von2.Text);
      u.bis2 = Convert.ToInt32(Bis2.Text);
      u.tage2 = (int)StrFn.CurrencyInt(Tage2.Text);
      ResturlaubNeu.Text = u.resturlaubNeu.ToString();
    }

    private void Zugang_TextChanged(object sender, System.EventArgs e)
    {
      // Zugang, Tage1 and Tage2 share the Resturlaub handler, so a change to any of them updates
      // the new remaining leave.
      Resturlaub_TextChanged(sender, e);
    }

    private void Tage1_TextChanged(object sender, System.EventArgs e)
    {
      Resturlaub_TextChanged(sender, e);
    }

    private void Tage2_TextChanged(object sender, System.EventArgs e)
    {
      Resturlaub_TextChanged(sender, e);
    }

    private void bankDatenAusDialog(SyroZa.Person p)
    {
      // A negative displayedBank means no bank slot has been shown yet, so there are no fields to
      // save.
      if (displayedBank < 0) return;
      SyroZa.Bank bank;
      // aktuelle Bank Daten ausdialog
      switch (displayedBank)
      {
        case 0:
          if (p.bankGehalt == null)
          {
            // If the slot is still null, the values go into a new Bank object that isn't stored on
            // the person, so they are dropped.
            bank = new SyroZa.Bank();
          }
          else
          {
            bank = p.bankGehalt;
          }
          break;
        case 1:
        case 2:
        case 3:
        case 4:
          if (p.bankNetto[displayedBank - 1] == null)
          {
            bank = new SyroZa.Bank();
          }
          else
          {
            bank = p.bankNetto[displayedBank - 1];
          }
          break;
        default:
          bank = new SyroZa.Bank();
          break;
      }

      // Every field is copied, including empty texts, so clearing a field on screen also clears it
      // in the stored bank.
      bank.account = BankKonto.Text;
      bank.bankcode = BankBlz.Text;
      bank.institute = BankInstitut.Text;
      bank.holder = BankInh.Text;
      bank.reason = BankVw.Text;
      bank.bic = BankBic.Text;
      bank.iban = BankIban.Text;
      bank.active = BankActive.Checked;
    }

    private void bankDatenInDialog(SyroZa.Person p)
    {
      // With nothing selected, slot 0 (the salary bank) is chosen. Setting the index in code may
      // raise Bank_SelectedIndexChanged.
      if (Bank.SelectedIndex < 0)
        Bank.SelectedIndex = 0;

      // Bank Daten indialog
      SyroZa.Bank bank;
      switch (Bank.SelectedIndex)
      {
        case 0:
          if (p.bankGehalt == null)
          {
            // An empty slot is shown through a new Bank object, so the fields get that object's
            // default values.
            bank = new SyroZa.Bank();
          }
          else
          {
            bank = p.bankGehalt;
          }
          break;
        case 1:
        case 2:
        case 3:
        case 4:
          if (p.bankNetto[Bank.SelectedIndex-1] == null)
          {
            bank = new SyroZa.Bank();
          }
          else
          {
            bank = p.bankNetto[Bank.SelectedIndex-1];
          }
          break;
        default:
          bank = new SyroZa.Bank();
          break;
      }

      BankKonto.Text = bank.account;
      BankBlz.Text = bank.bankcode;
      BankInstitut.Text = bank.institute;
      BankInh.Text = bank.holder;
      BankVw.Text = bank.reason;
      BankBic.Text = bank.bic;
      BankIban.Text = bank.iban;
      BankActive.Checked = bank.active;
      // Records which slot is now on screen. The next bankDatenAusDialog call writes the fields
      // back to this slot.
      displayedBank = Bank.SelectedIndex;
    }

    private void Bank_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      datenAusDialog(); // aktuelle Personendaten ausdialog
      datenInDialog();  // daten indialog

      // Runs after the reload, so the check sees the new slot's holder text.
      enableBankActive();
    }

    private void persGruppe_SelectedIndexChanged(object sender, EventArgs e)
    {
    }

    private void button_B2(object sender, EventArgs e)
    { }

    private void button_taetigkeit(object sender, EventArgs e)
    {
      string t;
      int k = 0;

      t = "";
      // The occupation dialog always opens with an empty text and 0. On OK, only its beruf result
      // is copied into the field.
      PersonBeruf tDialog = new PersonBeruf(t, k);
      if (tDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        t = tDialog.beruf;
        beruf.Text = t.ToString();
      }
    }

    private void mehrfach_CheckedChanged(object sender, System.EventArgs e)
    {
      // From 2010 on, this handler changes nothing, and the two limit fields keep their current
      // state.
      if (monat.jahr > 2009) return;
      Aerv.Enabled = mehrfach.Checked;
      Aekv.Enabled = mehrfach.Checked;
      if (!mehrfach.Checked)
      {
        // When the box is unchecked, the fields are locked and reset to the program's KV and RV
        // limits for this month, with two decimal places.
        ProgrammDaten p = new ProgrammDaten(renverio, monat);
        Aekv.Text = StrFn.CurrencyString(p.kvgrenze, 2);
        Aerv.Text = StrFn.CurrencyString(p.rvgrenze, 2);
      }
    }

    private void aktualisiereEtin()
    {
      // Änderungen im Dialog sofort übernhemn
      //  Vorname
      //  Nachname
      //  Geburtstag

      if (displayedKey == null) return;
      // Writes the name fields and birthday straight into the displayed person while typing, not
      // only on save. The eTIN field is then read back from the person after the new values are
      // set.
      SyroZa.Person person = monat.personen[displayedKey];
      if (person == null) return;

      person.anschrift.vorname = Vorname.Text.Trim();
      person.anschrift.name1 = Name1.Text.Trim();
      try
      {
        person.geburtstag = StrFn.convertStringToDateTime(Geburtstag.Text, "dd.MM.yyyy");
      }
      catch
      {
        // A date that doesn't parse as dd.MM.yyyy, including one still being typed, stores the
        // default DateTime instead of throwing.
        person.geburtstag = new System.DateTime();
      }
      Etin.Text = person.eTIN;
    }

    private void Vorname_TextChanged(object sender, EventArgs e)
    {
      aktualisiereEtin();
    }

    private void Name1_TextChanged(object sender, EventArgs e)
    {
      aktualisiereEtin();
    }

    private void Geburtstag_TextChanged(object sender, EventArgs e)
    {
      aktualisiereEtin();
    }

    private void tabelle_b_Click(object sender, EventArgs e)
    {
      System.Windows.Forms.MessageBox.Show(
        "\nIn der Lohnsteuertabelle B wird ein verringerter Vorsorgefrei-\n" +
        "betrag berücksichtigt. Sie gilt vor allem für Beamte.\n\n" +

        "Für Gesellschafter-Geschäftsführer mit Versorgunsansprüchen durch\n" +
        "die Gesellschaft gilt diese Regelung nach neuerer Rechtsprechung\n" +
        "nicht. Denn die Versorungszahlungen mindern den Gewinn und belasten\n" +
        "deshalb indirekt den Gesellschafter-Geschäftsführer.\n" +
        "\u0020\n",
        "Lohnsteuertabelle B",
        System.Windows.Forms.MessageBoxButtons.OK,
        System.Windows.Forms.MessageBoxIcon.Information)
        ;
    }

    private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      System.Windows.Forms.MessageBox.Show(
        "\n\n" +
        "U1 = Beitrag für Entgeltfortzahlung im Krankheitsfall\n" +
        "U2 = Beitrag für Entgeltfortzahlung bei Mutterschaft\n\n" +
        "Beitragsbemessung:\n\n" +
        "  RV-pflichtiges Entgelt\n" +
        "  aber: ohne Einmalzahlungen\n\n" +
        "Beitragsbemessung in der Gleitzone\n" +
        "  RV-plichtiges Entgelt des Arbeitnehmers,\n" +
        "  d.h. vermindertes Arbeitsentgelt\n\n" +
        "Keine Umlage bei Arbeitsverhältnis\n" +
        "kleiner 28 Tage (manuell steuern)\n\n" +
        "Quelle:\n" +
        "Gesetz über den Ausgleich der Arbeitgeberauf-\n" +
        "aufwendungen für Entgeltfortzahlung (AufAG), § 7\n\n",
        "Umlagen",
        System.Windows.Forms.MessageBoxButtons.OK,
        System.Windows.Forms.MessageBoxIcon.Information);
    }

    private void Aushilfe1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      System.Windows.Forms.MessageBox.Show(
        "\n\n" +
        "Ohne LSt-Karte:\n" +
        "  Steuerklasse 'Aushilfe' (ganz untén)\n" +
        "  Lohnart: Aushilfslohn oder Minilohn\n" +
        "  daraus folgt: 2% pauschale LSt an BUKN\n" +
        "Lohnsteuerkarte:\n" +
        "  Steuerklasse nach LSt-Karte\n" +
        "  Lohnart: LSt nach Tarif (z.B.Gehalt)\n" +
        "  keine Lohnsteuer (4.800 € unter Eingangsstufe)\n" +
        "Beitragsgruppe (regelmäßig 6500):\n" +
        "  KV 6 (wenn nicht frei)\n" +
        "  RV 5\n" +
        "  regelmäßig U1- und U2-Pflicht\n" +
        "Wichtig: Personengruppe 109\n\n",
        "Aushilfe, Minijob",
        System.Windows.Forms.MessageBoxButtons.OK,
        System.Windows.Forms.MessageBoxIcon.Information);
    }

    private void BankActiveLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      System.Windows.Forms.MessageBox.Show(
        "\n\n" +
        "Aktiv:\n" +
        "Banküberweisung (DTA) in der Zahlungsliste unter\n" +
        "<Auswertungen> <Zahlungsverkehr> wird aktiviert.\n\n" +
        "Keine Bankverbindung:\n" +
        "Keine Anzeige unter <Auswertung> <Zahlungsverkehr>\n\n" +
        "Hinweis:\n" +
        "Verwendungszweck VwL [mon]/[jahr]\n" +
        "wird im Jan./06 ersetzt durch 'Vwl 1/06'.\n\n",
        "Hinweise <Auswertungen> <Zahlungsverkehr>",
        System.Windows.Forms.MessageBoxButtons.OK,
        System.Windows.Forms.MessageBoxIcon.Information);
    }
        
    private void enableBankActive()
    {
      // Slots above 0 are the extra bank slots. For these, the active box is enabled only while
      // the holder text is longer than three characters, and it is unchecked otherwise. The salary
      // slot 0, and -1 before any slot was shown, always leave the box enabled.
      if (displayedBank > 0)
      {
        if (BankInh.Text.Length > 3)
        {
          BankActive.Enabled = true;
        }
        else
        {
          BankActive.Enabled = false;
          BankActive.Checked = false;
        }
      }
      else
        BankActive.Enabled = true;
    }

    /// <summary>
    /// All five bank text fields recheck the active box on every change, though the rule only reads
    /// the holder text.
    /// </summary>
    private void BankInstitut_TextChanged(object sender, EventArgs e)
    {
      enableBankActive();
    }

    private void BankInh_TextChanged(object sender, EventArgs e)
    {
      enableBankActive();
    }

    private void BankVw_TextChanged(object sender, EventArgs e)
    {
      enableBankActive();
    }

    private void BankBlz_TextChanged(object sender, EventArgs e)
    {
      enableBankActive();
    }

    private void BankKonto_TextChanged(object sender, EventArgs e)
    {
      enableBankActive();
    }
    private void Umlagestufe_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // Stops the unlock in retro-calculation mode before any fund lookup is made.
      if(rueckrechnung)
      {
        MessageBox.Show("Sie befinden sich im Modus 'Rückrechnung'.\n" + 
          "Nach bereits abgerechneten Monaten kann die\n" +
          "Umlagestufe nicht mehr geändert werden.", 
          "Umlagestufe ändern nicht möglich");
        return;
      }
      string kasse = "";
      SyroZa.Person p = (SyroZa.Person)Person.SelectedItem;
      // Uses the person's levy fund when one is set and looks its name up for the message. OK only
      // enables U1Stufe, which U1Stufe_SelectedIndexChanged needs before it does anything.
      if (p.an.umlagekasse != null)
        kasse = p.an.umlagekasse;
      kasse = renverio.kkassen[kasse].name;
      if (MessageBox.Show("Bitte beachten:\n\n" +
        "Innerhalb eines Betriebes ist der Umlagesatz für eine KK einheitlich.\n" +
        "Eine Änderung gilt deshalb für alle AN in der Krankenkasse " + kasse + ".\n\n" +
        "Auswahlfeld der Umlagestufe freigeben = OK klicken", "Umlagestufe ändern",
         MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
      {
        U1Stufe.Enabled = true;
      }
    }

    private void U1Stufe_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Returns while the box is locked, so index changes made by code, as in kkButton_Click, pass
      // through silently.
      if (!U1Stufe.Enabled) return;
      string kasse = "";
      SyroZa.Person p = (SyroZa.Person)Person.SelectedItem;
      if (p.an.umlagekasse != null)
        kasse = p.an.umlagekasse;
      string k = renverio.kkassen[kasse].name;

      // Prüfung, ob kasse im Vormonat schon verwendet wurde
      Monat m = renverio.monate.vormonat(monat);
      bool kasseGefunden = false;
      // The earlier-use check is skipped in January, in cert mode, and when there is no previous
      // month.
      if (monat.monat != 1 && !renverio.cert && m != null) // im Jan. wird nicht geprüft (Vormonate sind Vorjahresmonate
      {
        // Häufiger Fehler zu Beginn der Abrechnung, deshalb folgende Prüfung
        do
        {
          // Walks back month by month until a month has a person whose health fund equals this
          // levy fund, until no earlier month exists, or until the next month to check is a
          // January. For example, from April it checks March and February. From February it checks
          // January first and then keeps going into the previous year.
          foreach (string key in m.personen.Keys)
          {
            if (m.personen[key].an.kkasse == kasse)
            {
              if (MessageBox.Show(
                "Die Krankenkasse " + k + " des ANs wurde bereits\n" +
                "im Vormonat verwendet.\n\n" +
                "Einige Krankenkassen (z.B. AOKs) erlauben die Änderung der Umlage-\n" +
                "stufe nur am Anfang des Jahres also in der Januarabrechnung.\n\n" +
                "Bitte ggf. bei der Krankenkasse nachfragen.\n\n  OK - Fortfahren mit der Änderung",
                "Umlagestufe ändern",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Information) != DialogResult.OK)
              {
                // On cancel, the box is locked again and reset to the stored stage, index = stage
                // - 1, and the method returns without the final confirmation.
                U1Stufe.Enabled = false;
                U1Stufe.SelectedIndex = (int)p.an.umlagestufe - 1;
                U1Stufe.Update();
                return;
              }
              kasseGefunden = true;
              break;
            }
          }
          m = renverio.monate.vormonat(m);
        }while (m != null && m.monat != 1 && !kasseGefunden);
      }

      if (MessageBox.Show("Für alle AN mit der KK " + kasse + "\n" +
        "die Umlagestufe ändern = OK klicken", "Umlagestufe ändern",
         MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
      {
        // Stage = index + 1, so index 0 gives stage 1. A levy fund that is missing or shorter than
        // eight characters is replaced by the health fund, and that key is then used to match
        // every other person.
        p.an.umlagestufe = U1Stufe.SelectedIndex + 1;
        if (p.an.umlagekasse == null || p.an.umlagekasse.Length < 8)
          p.an.umlagekasse = p.an.kkasse;
        // Umlagestufe für alle AN ändern mit gleicher KK
        foreach (string key in monat.personen.Keys)
        {
          try
          {
            SyroZa.Person p1 = monat.personen[key];
            string kasse1 = p1.an.umlagekasse;
            // Each other person is matched the same way, by levy fund or, if that is missing or
            // short, by health fund. A person whose entry throws is skipped without any message.
            if (p1.an.umlagekasse == null || p1.an.umlagekasse.Length < 8)
              kasse1 = p1.an.kkasse;
            if (p1 != p && kasse1 == p.an.umlagekasse)
              p1.an.umlagestufe = p.an.umlagestufe;
          }
          catch { }
        }
        U1Stufe.Enabled = false;
      }
      else
      {
        U1Stufe.Enabled = false;
        // On cancel, datenInDialog redraws the form from stored data, so the combo box shows the
        // unchanged stage again.
        datenInDialog();
      }
    }

    private void RuecktragVormonate()
    {
      Monat anfangsMonat = null;
      SyroZa.Person p = (SyroZa.Person)Person.SelectedItem;
      // If the entry month is the latest month held, there is nothing to carry back.
      if (p.an.eintritt.Month == renverio.monate.letzter.monat &&
        p.an.eintritt.Year == renverio.monate.letzter.jahr) return;
      // The target is the month before entry, rolling over the year. For example, an entry in
      // January 2010 gives December 2009.
      int monat = p.an.eintritt.Month - 1;
      int jahr = p.an.eintritt.Year;
      if (monat == 0)
      {
        monat = 12;
        jahr--;
      }

      // Anfangsmonat suchen
      int j = renverio.monate.Count - 1;
      bool nichtgef = true;
      // Only the last seven months held in renverio.monate are searched. The month before the entry
      // month therefore has to be one of them, or the carry-back stops. This matches the message's
      // limit of six earlier months.
      for (; j > (renverio.monate.Count - 8) && j >= 0; j--)
      {
        anfangsMonat = renverio.monate[j];
        if (anfangsMonat.monat == monat && anfangsMonat.jahr == jahr)
        {
          nichtgef = false;
          break;
        }
      }

      if (nichtgef)
      {
        MessageBox.Show("\nDas Eintrittsdatum liegt zuweit zurück. Es können maximal\n" +
          "sechs Monate nachträglich angelegt werden.",
          "Rücktrag in Vormonate", MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }


      if (MessageBox.Show("\nSoll AN " + p + " in den Vormonat übertragen werden?",
        "Rücktrag in Vormonate", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
      {
        return;
      }


      // Fills months backwards, starting one month before the latest, and stops once mm reaches
      // anfangsMonat. The month before entry therefore never gets a copy. For example, with June
      // as latest and entry in March, anfangsMonat is February, and May, April and March are
      // filled.
      Monat mm = renverio.monate.vormonat(renverio.monate.letzter);
      bool erfolgreich = false;
      do
      {
        // eingetragene Person klonen
        try
        {
          // Each pass clones the selected person, not the copy from the month before. The clone's
          // an/an0 month is moved back by one, from January to December of the previous year.
          SyroZa.Person np = new SyroZa.Person(p);
          if (np.an.monat == 1)
          {
            np.an0.monat = np.an.monat = 12;
            np.an0.jahr = np.an.jahr = np.an0.jahr - 1;
          }
          else
          {
            np.an0.monat = np.an.monat = np.an0.monat - 1;
          }

          mm.personen[np.key] = np;
          // Reads the person back from the month's collection, so newAn and the recalculation work
          // on the instance stored there.
          np = mm.personen[np.key];
          np.newAn(renverio.monate.letzter.monat, renverio.monate.letzter.jahr);
          renverio.monatPersonNeuberechnen(mm, np);
          MessageBox.Show("\nAN " + p + 
            " wurde in den Vormonat " + mm + 
            " übertragen.", 
            "Rücktrag erfolgreich",
            System.Windows.Forms.MessageBoxButtons.OK,
            System.Windows.Forms.MessageBoxIcon.Information);
          erfolgreich = true;
        }
        catch 
        {
          MessageBox.Show("\nAN " + p +
            " wurde nicht in den Vormonat " + mm +
            "übertragen.\n" + "Die Fehlerursache ist unbekannt.",
            "Aktion nicht erfolgreich",
            System.Windows.Forms.MessageBoxButtons.OK,
            System.Windows.Forms.MessageBoxIcon.Information);
        }
        mm = renverio.monate.vormonat(mm);
      } while (mm != anfangsMonat);
      string hinweis = "";
      // After the loop, mm is anfangsMonat, so its following month is the earliest month filled.
      // That month is named in the final note.
      mm = renverio.monate.folgemonat(mm);
      if (erfolgreich)
      {
        hinweis = "Letzte Aktion: AN " + p + 
          " wurde bis in den Vormonat " + mm + 
          " übertragen.\n";
      }
      MessageBox.Show("\nRücktrag beendet.\n" + hinweis, 
        "Aktion beendet",
        System.Windows.Forms.MessageBoxButtons.OK,
        System.Windows.Forms.MessageBoxIcon.Information);
    }

    private void Versorgsfb_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      System.Windows.Forms.MessageBox.Show(
        "\n" +
        " Jahr des     Fb       Höchst   \n" +
        " Beginns     in %     betrag   \n" +
        "------------------------------\n" +
        "   2005      40,0       3.000 \n" +
        "   2006      38,4       2.880 \n" +
        "   2007      36,8       2.760 \n" +
        "   2008      35,2       2.640 \n" +
        "   2009      33,6       2.520 \n" +
        "   2010      32,0       2.400 \n" +
        "   usw.   (-1,60)      (-120) \n" +
        "------------------------------\n" +
        "Berechnung ab 2008 kontrollieren unter <Gehaltsabrechnung> <Details>\n\n" +
        "Feld für das Jahr des Beginns des Vers.-Bezugs:\n" +
        "Seite <Stammdaten>, unten rechts",
        "Versorgungsfreibetrag",
        System.Windows.Forms.MessageBoxButtons.OK,
        System.Windows.Forms.MessageBoxIcon.Information);
    }

    private void Plz_TextChanged(object sender, System.EventArgs e)
    {
      // Ort zur PLZ anbieten
      if (Plz.Text.Length == 5 && Ort.Text == "")
      {
        string o = SyroZa.Rtf.readTemplate("plzliste.rtf");
        string[] fils = o.Split('|');
        // The template holds entries separated by '|', each with the town after '~'. Any entry
        // that contains the code anywhere matches, and since the loop doesn't stop, the last match
        // wins.
        foreach (string s in fils)
        {
          if (s.Contains(Plz.Text))
          {
            Ort.Text = s.Split('~')[1] as string;
          }
        }
      }
    }

    private void OnKopierenClicked(object sender, EventArgs e)
    {
      // The new number is the highest numeric person number in this month plus one. For example,
      // with numbers 3, 7 and 12, the copy gets 13.
      long max_nr = 0;
      foreach (string key in monat.personen.Keys)
      {
        long p_nr = StrFn.val(StrFn.toNum(monat.personen[key].nr));
        if (p_nr >= max_nr)
          max_nr = p_nr;
      }
      max_nr++;

      SyroZa.Person pers = (SyroZa.Person)Person.SelectedItem;
      SyroZa.Person newPers = monat.personen.neu(renverio.fst.kistrk);
      string name;
      name = pers.name;
      // Trailing digits are cut from the name before the new number is added. For example,
      // "Aushilfe12" with new number 13 becomes "Aushilfe13".
      name = name.TrimEnd('1', '2', '3', '4', '5', '6', '7', '8', '9', '0');
      newPers.name = name + max_nr.ToString();
      name = pers.listname;
      name = name.TrimEnd('1', '2', '3', '4', '5', '6', '7', '8', '9', '0');
      newPers.listname = name + max_nr.ToString();
      // Address and an data go through copy constructors, and only gender is copied as well.
      // Selecting the new item in the list raises Person_SelectedIndexChanged, which shows the
      // copy.
      newPers.anschrift = new SyroZa.Anschrift(pers.anschrift);
      newPers.nr = max_nr.ToString();
      newPers.maennlich = pers.maennlich;
      newPers.an = new An(pers.an);
      newPers.an.monat = pers.an.monat;
      newPers.an.jahr = pers.an.jahr;
      int index = Person.Items.Add(newPers);
      Person.SelectedIndex = index;
    }

    private void import_Click(object sender, EventArgs e)
    {
      OpenFileDialog ofd = new OpenFileDialog();
      string erg = "";

      string[] zeilen;
      SyroZa.Person pers = null;
      dImport dimp = new dImport();
      ArrayList alImport = new ArrayList();
      ArrayList alNewImport = new ArrayList();
      int zeile = 0;

      string s = "";
      // Collects the Bezug wage types as "key name" lines. They are added to the error message so
      // valid numbers can be looked up.
      foreach (int key in renverio.lohnarten.Keys)
      {
        SyroZa.Lohnart lart = renverio.lohnarten[key];
        if (lart.typ == SyroZa.Lohnart.Typ.Bezug)
        {
          s += lart.key + " " + lart.name + "\n";
        }
      }

      // The last import path is reused if there is one, otherwise Import.csv in the program path.
      // The chosen name is stored in renverio.fst.pfadImport before the file is read.
      if (renverio.fst.pfadImport == null)
      {
        ofd.FileName = renverio.path + "\\Import.csv";
        ofd.InitialDirectory = ofd.FileName;
      }
      else
      {
        ofd.FileName = renverio.fst.pfadImport;
        ofd.InitialDirectory = ofd.FileName;
      }
      ofd.CheckFileExists = false;
      ofd.CheckPathExists = true;
      ofd.DefaultExt = "csv";
      ofd.Filter = "CSV-Datei (*.csv)|*.csv";
      ofd.FilterIndex = 1;

      if (ofd.ShowDialog() == DialogResult.OK)
      {
        renverio.fst.pfadImport = ofd.FileName;
      }
      else
        return;
      try
      {
        zeilen = File.ReadAllLines(renverio.fst.pfadImport);
      }
      catch
      {
        MessageBox.Show("Datei nicht vorhanden oder Datei kann nicht geöffnet werden",
          "Import abgebrochen");
        return;
      }

      foreach (string z in zeilen)
      {
        string[] fields = z.Split(new char[] { ';' });
        bool found = false;
        bool foundla = false;
        zeile++;
        // Rows with fewer than three fields are skipped, and blank rows are skipped without a
        // message. Rows with an unknown person or wage type number are only noted in the message
        // and are still added to the import.
        if (fields.Length < 3)
        {
          if (z.Trim() != "")
            erg += "Zeile " + zeile + " unvollständig: " + z + "\n";
          continue;
        }
        dimp.p = fields[0];
        foreach (string key in monat.personen.Keys)
        {
          if (monat.personen[key].nr == dimp.p)
          {
            found = true;
            break;
          }
        }
        if (!found)
          erg += "PNR  (1.Spalte) nicht gefunden, Zeile " + zeile + ": " + dimp.p + " " + dimp.la + " " + dimp.w + "\n";
        dimp.w = StrFn.val(StrFn.toNum(fields[2]));
        dimp.la = (int)StrFn.val(StrFn.toNum(fields[1]));
        foreach (int key in renverio.lohnarten.Keys)
        {
          SyroZa.Lohnart la = renverio.lohnarten[key];
          if (la.key == dimp.la && la.typ == SyroZa.Lohnart.Typ.Bezug)
          {
            foundla = true;
            break;
          }
        }
        if (!foundla)
          erg += "LANR (2.Spalte) nicht gefunden, Zeile: " + zeile + ": " + dimp.p + " " + dimp.la + " " + dimp.w + "\n";
        // Anzahl
        dimp.anz = 0;
        dimp.st = 0;
        try
        {
          // The fourth field is optional, and reading it fails silently, which leaves anz at 0.
          dimp.anz = StrFn.val(StrFn.toNum(fields[3]));
        }
        catch { };
        // Wert, falls es sich um einen Stundenlohn handelt
        if (dimp.anz > 100)
        {
          dimp.st = dimp.w;
          dimp.w = (dimp.w * dimp.anz) / 100;
        }
        alImport.Add(dimp);
      }

      // Any message text stops the import here unless the user answers Yes. Rows that were noted
      // are still imported after that.
      if (erg.Length > 5)
      {
        erg += "\n Ja  = Weiter und Fehler überlesen\nNein = Import abbrechen";
        erg += s;
        if (MessageBox.Show(erg, "Zeilen überlesen oder Import abbrechen.",
          MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
        {
          return;
        }
      }

      dimp = new dImport();
      alNewImport.Clear();
      // Rows with the same person and wage type are merged. w and st are summed over every
      // matching row, and only the first occurrence goes into alNewImport. For example, rows of
      // 100 and 50 for person 1, wage type 10 become one row of 150.
      foreach (dImport imp in alImport)
      {
        bool found = false;
        long w = 0;
        long stval = 0;
        foreach (dImport i2 in alImport)
        {
          if (imp.p == i2.p && imp.la == i2.la)
          {
            w += i2.w;
            stval += i2.st;
          }
        }
        dimp = imp;
        dimp.w = w;
        dimp.st = stval;
        foreach (dImport i3 in alNewImport)
        {
          if (i3.p == imp.p && i3.la == imp.la)
          {
            found = true;
            break;
          }
        }
        if (!found)
          alNewImport.Add(dimp);
      }

      bool ok;
      foreach (string key in monat.personen.Keys)
      {
        // anz counts the salary item slots used for this person. Each matching import row fills
        // the next slot, starting at slot 0, whatever that slot held before.
        int anz = 0;
        foreach (dImport imp in alNewImport)
        {
          ok = false;
          if (monat.personen[key].nr == imp.p)
          {
            pers = monat.personen[key];
            ok = true;
          }
          foreach (int k in renverio.lohnarten.Keys)
          {
            SyroZa.Lohnart la = renverio.lohnarten[k];
            if (la.key == imp.la && la.typ == SyroZa.Lohnart.Typ.Bezug)
            {
              if (ok && pers != null)
              {

                SyroZa.Gehaltsposten gp = (SyroZa.Gehaltsposten)pers.an.gehaltsposten[anz];
                // For hourly wage types, the merged rate and the count are stored, and the amount
                // is st times anz divided by 100. Other types take the merged value directly.
                if (!la.stlohn)
                {
                  gp.betrag = imp.w;
                  gp.lohnart = imp.la;
                }
                else
                {
                  gp.stLohn = imp.st;
                  gp.stAnz = imp.anz;
                  gp.betrag = (imp.st * imp.anz) / 100;
                  gp.lohnart = imp.la;
                }
                anz++;
                break;
              }
            }
          }



        }
      }
    }

    private void helpImport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      System.Windows.Forms.MessageBox.Show("Import von Löhnen aus einer csv-Datei\n\nFormat:\n\nANNr;LANr;Wert;(Anzahl);\n\t-- Anzahl nur bei Stundenlöhnen\nBeispiel:\n1;1;2000,00;\n1;10;100,00;\n2;3;20,00;150,00;\n\nbedeutet:\n-- AN-Nummer 1, Lohnartnr. 1, EUR 2000,00\n-- AN-Nummer 1, Lohnartnr. 10, EUR 100,00\n-- AN-Nummer 2, Lohnartnr. 3, StLohn EUR 20,00, St 150\n",
        "Löhne importieren.",
        System.Windows.Forms.MessageBoxButtons.OK,
        System.Windows.Forms.MessageBoxIcon.Information);
    }

    private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      System.Windows.Forms.MessageBox.Show("Der Eintrag des Jahresfreibetrags wird in der \n" +
       "LSt-Bescheinigung dokumentiert. Die monatliche\n" +
       "LSt-Berechnung erfolgt nach dem Monatseintrag.\n",
        "Bescheinigter Jahresfreibetrag.",
        System.Windows.Forms.MessageBoxButtons.OK,
        System.Windows.Forms.MessageBoxIcon.Information);
    }

    private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Switching tabs only writes the form back and doesn't reload it.
      datenAusDialog();
    }

    private void Inso_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      System.Windows.Forms.MessageBox.Show("Die Insolvenzumlage wird nach den SV-pfl.\n" +
        "Lohnarten (incl. Aushilfslohn) berechnet.\n" +
        "Die BMG ist gleich der BMG der RV. Bei\n" +
        "Bei Ausnahmen (Vereine, Geschäftsführer\n" +
        "ohne AN-Eigenschaft, u.a.) ist 'keine InsoU'\n" +
        "zu aktivieren.\n",
      "Umlage zur Insolvenzversicherung.",
      System.Windows.Forms.MessageBoxButtons.OK,
      System.Windows.Forms.MessageBoxIcon.Information);
    }

  }
}
