/*
 * Fills the person dialog's controls from the person selected in the Person list, for the month
 * held in monat. It first enables or disables fields by monat's year, renverio.cert and
 * rueckrechnung, then copies address, birth, tax, social-insurance, interruption, holiday and
 * accident-insurance data into text boxes and combo boxes. Some stored values are corrected in the
 * model on the way: mehrfach, kinder_pv, gleitzone, aekv and aerv. displayedKey is cleared before
 * the fields are filled and set to the person's key at the end, so it holds a key only after a
 * full fill.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BC;
using SyroZa;

namespace Renverio
{
public partial class Personen : System.Windows.Forms.Form
{
    private void  datenInDialog()
		{
			// For months from 2008 on, VersorgFb is disabled; it is not re-enabled here for
			// earlier years.
			if (monat.jahr >= 2008)
			{
                VersorgFb.Enabled = false;
			}
			if (Bank.SelectedIndex < 0)
			{
				Bank.SelectedIndex = 0;
			}
            Eintritt.Text = "";
            Austritt.Text = "";
			// Unterbr is only ever enabled at this point; the single place that disables it is the
			// interruption block further down.
			if (!renverio.cert || rueckrechnung || monat == renverio.monate.letzter)
			{
				Unterbr.Enabled = true;
			}
            Person person = (Person) this.Person.SelectedItem;
            // With no selection, only the steps above have run and displayedKey keeps its previous
            // value.
            if (person == null)
                return;
            // A month that is not open turns the fields passive, but they are still filled below.
            if (!renverio.isOpen(this.monat))
                FelderPassiv();
			// The reason list must be reloaded before any SelectedIndex is set on unterbrgrund
			// further down.
			if (monat.jahr >= 2011 || renverio.cert)
			{
				unterbrgrund.Items.Clear();
				unterbrgrund.Items.AddRange(SyroZa.Renverio.GetFehlzeiten());
			}
            // The mehrfach flag is recomputed and written back to person.an, so showing a person
            // changes the model. Example: mehrfachSV 150 with mehrfach_pgs 101 checks it; the same
            // with mehrfach_pgs 109 leaves it unchecked.
            this.mehrfach.Checked = false;
            person.an.mehrfach = false;
            if (person.an.mehrfachSV > 100L && person.an.mehrfach_pgs != 109)
            {
                mehrfach.Checked = true;
                person.an.mehrfach = true;
            }
			// After 2009 the three controls are locked; earlier, Aekv and Aerv are editable only
			// when mehrfach is checked.
			if (monat.jahr > 2009)
			{
				mehrfach.Enabled = false;
				Aekv.Enabled = false;
				Aerv.Enabled = false;
			}
			else
			{
				Aerv.Enabled = mehrfach.Checked;
                Aekv.Enabled = mehrfach.Checked;
			}
            displayedKey = null;
			bankDatenInDialog(person);
			An b = person.an;
            Id.Text = person.key;
			// Each of the three loops selects the entry equal to the stored text; if none matches,
			// the loop ends with i equal to the count and index 0 is chosen.
			int i = 0;
			for (; i < vorsatz.Items.Count; i++)
			{
				if ((string) vorsatz.Items[i] == person.anschrift.vorsatz)
				{
					vorsatz.SelectedIndex = i;
					break;
				}
			}
			if (i >= vorsatz.Items.Count)
			{
				vorsatz.SelectedIndex = 0;
			}
			i = 0;
			for (; i < zusatz.Items.Count; i++)
			{
				if ((string) zusatz.Items[i] == person.anschrift.zusatz)
				{
					zusatz.SelectedIndex = i;
					break;
				}
			}
			if (i >= zusatz.Items.Count)
			{
				zusatz.SelectedIndex = 0;
			}
			i = 0;
			for (; i < land.Items.Count; i++)
			{
				if ((string) land.Items[i] == person.anschrift.land)
				{
					land.SelectedIndex = i;
					break;
				}
			}
			if (i >= land.Items.Count)
			{
				land.SelectedIndex = 0;
			}
			titel.Text = person.anschrift.titel;
			Vorname.Text = person.anschrift.vorname;
			Name1.Text = person.anschrift.name1;
			Strasse.Text = person.anschrift.strasse;
            Adresszusatz.Text = person.anschrift.adresszusatz;
			Plz.Text = person.anschrift.plz;
			Ort.Text = person.anschrift.ort;
            GebOrt.Text = person.gebort;
            GebLand.Text = person.gebland;
            GebName.Text = person.gebname;
            GebVorsatz.Text = person.gebvorsatz;
            GebZusatz.Text = person.gebzusatz;
			Euvsnr.Text = person.euvs;
			Rvsnr.Text = person.rvsnr;
            PIdNr.Text = person.IdNr;
			noLStJA.Checked = b.no_lstja;
            Gl2013.Checked = b.gleitzone2013;
            if (person.vsw != null)
            {
                Versorgungswerk.Text = person.vsw.bn;
            }
            else
            {
                Versorgungswerk.Text = "";
            }
			svSchluessel.Text = b.bgs;
			// cKV shows bgsIntern's first character only when it appears in this list; otherwise
			// the empty item is selected. bgsIntern is read up to index 3, so it needs at least
			// four characters.
			if ("0,1,2,3,6,9".Contains("" + b.bgsIntern[0]))
			{
				cKV.SelectedItem = "" + b.bgsIntern[0];
			}
			else
			{
				cKV.SelectedItem = "";
			}
			// Digits map to combo positions and anything else to index 0. Example: '3' selects
			// index 3, '5' selects index 4.
			switch (b.bgsIntern[1])
			{
				
				case '0':  cRV.SelectedIndex = 1; break;
				
				case '1':  cRV.SelectedIndex = 2; break;
				
				case '3':  cRV.SelectedIndex = 3; break;
				
				case '5':  cRV.SelectedIndex = 4; break;
				
				default:  cRV.SelectedIndex = 0; break;
				
			}
			// Here '0', '1' and '2' select indexes 1 to 3; other characters select 0. The PV
			// switch below uses the same mapping.
			switch (b.bgsIntern[2])
			{
				
				case '0':  cAV.SelectedIndex = 1; break;
				
				case '1':  cAV.SelectedIndex = 2; break;
				
				case '2':  cAV.SelectedIndex = 3; break;
				
				default:  cAV.SelectedIndex = 0; break;
				
			}
			switch (b.bgsIntern[3])
			{
				
				case '0':  cPV.SelectedIndex = 1; break;
				
				case '1':  cPV.SelectedIndex = 2; break;
				
				case '2':  cPV.SelectedIndex = 3; break;
				
				default:  cPV.SelectedIndex = 0; break;
				
			}
			u1.Checked = b.check_u1;
            u2.Checked = b.check_u2;
            // The check box shows the inverse of check_iu.
            iu.Checked = !b.check_iu;
            // umlagestufe is one-based: stufe 1 selects index 0.
            U1Stufe.SelectedIndex = (int)b.umlagestufe - 1;
            erhoehtePv.Checked = b.eltern;
            // An out-of-range count is reset to 0 in the model before it is used as an index.
            if (b.kinder_pv < 0 || b.kinder_pv > 5)
            {
                b.kinder_pv = 0;
            }
            kinder_pv.SelectedIndex = (int)b.kinder_pv;
            // wechselnd is stored back as staendig, because the enum value is used directly as the
            // combo index.
            if (b.gleitzone == An.Gleitzone.wechselnd)
            {
                b.gleitzone = An.Gleitzone.staendig;
            }
			Gleitzone.SelectedIndex = (int) b.gleitzone;
			RvEigenanteil.Checked = b.rveigenanteil;
            Arbeitsstunden.Text = StrFn.CurrencyString(b.arbeitsstunden, 2);
            erhoehtePv.Checked = b.eltern;
			// The item must start with pgs followed by a space, so pgs 101 matches "101 …" but not
			// "1010 …". Index 0 stays if nothing matches.
			persGruppe.SelectedIndex = 0;
			for (int ii = 0; ii < persGruppe.Items.Count; ii++)
			{
				if (persGruppe.Items[ii].ToString().StartsWith(b.pgs + " "))
				{
					persGruppe.SelectedIndex = ii;
					break;
				}
			}
			i = 0;
			// There is no break, so the last matching index wins; with no match, Religion keeps
			// its previous selection. The same holds for the spouse's religion below.
			for (; i < An.ReligionCount(); i++)
			{
				if (An.ReligionFromIndex(i) == b.religion)
				{
					Religion.SelectedIndex = i;
				}
			}
			i = 0;
			for (; i < An.ReligionCount(); i++)
			{
				if (An.ReligionFromIndex(i) == b.religionEhegatte)
				{
					ReligionEhegatte.SelectedIndex = i;
				}
			}
			TabelleB.Checked = b.tabelleB;
            noLStJA.Checked = b.no_lstja;
			// Tax class 1 selects index 0.
			Stkl.SelectedIndex = b.stkl - 1;
			Kifb.Text = StrFn.CurrencyString((long) b.kifb, 1, false, true);
            Etin.Text = person.eTIN;
            FreibLstk.Text = StrFn.CurrencyString(b.fb, 2);
            FreibJahr.Text = StrFn.CurrencyString(b.fb_jahr, 2);
            Hinzu.Text = StrFn.CurrencyString(b.hinzu, 2);
            VersorgFb.Text = StrFn.CurrencyString(b.versorgFb, 2);
            // ProgrammDaten supplies the KV and RV limits for this month.
            ProgrammDaten pd = new ProgrammDaten(renverio, monat);
			// For multiple employment or pgs 109, a stored aekv or aerv of 10 or less is replaced
			// by the limit and written into b; with pgs 109 it is always replaced. Example: aekv 0
			// becomes kvgrenze. Otherwise the limits are only displayed and the stored values stay
			// untouched.
			if (person.an.mehrfach || b.mehrfach_pgs == 109)
			{
				if (b.aekv <= 10L || b.mehrfach_pgs == 109)
				{
					b.aekv = pd.kvgrenze;
				}
                Aekv.Text = StrFn.CurrencyString(b.aekv, 2);
				if (b.aerv <= 10L || b.mehrfach_pgs == 109)
				{
					b.aerv = pd.rvgrenze;
				}
                Aerv.Text = StrFn.CurrencyString(b.aerv, 2);
			}
			else
			{
                Aekv.Text = StrFn.CurrencyString(pd.kvgrenze, 2);
                Aerv.Text = StrFn.CurrencyString(pd.rvgrenze, 2);
				if (b.rechtskreisAbw)
				{
					Aerv.Text = StrFn.CurrencyString(pd.rvgrenzeAbw, 2);
				}
			}
			Geburtstag.Text = StrFn.convertDateTimeToString(person.geburtstag, "dd.MM.yyyy");
			Eintritt.Text = StrFn.convertDateTimeToString(b.eintritt, "dd.MM.yyyy");
			// An exit date not later than the entry date leaves Austritt empty, as it was cleared
			// at the start.
			if (b.austritt > b.eintritt)
			{
				Austritt.Text = StrFn.convertDateTimeToString(b.austritt, "dd.MM.yyyy");
			}
            wBeginn.Text = "";
            wEnde.Text = "";
            Unterbrvormonat.Text = "";
            UnterbrVmGrund.Text = "";
            // vmonat is passed for all three trailing refs; only xw and istate are read after the
            // call.
            System.DateTime vmonat = new System.DateTime(1, 1, 1);
            System.DateTime xw = vmonat;
            int istate = 0;
            unterbrgrund.SelectedIndex = 0;
            if (renverio.getUnterbrechung(monat, person, ref xw, ref istate, ref vmonat, ref vmonat,ref vmonat))
            {
                Unterbrvormonat.Text = StrFn.convertDateTimeToString(xw, "dd.MM.yyyy");
				// Before 2011 without cert, istate 1 to 5 maps to the codes 51, 52, 53, 34 and 35.
				// Otherwise istate 1 to 17 is shown as its own number. Other values leave the
				// field empty.
				if (monat.jahr < 2011 && !renverio.cert)
				{
					switch (istate)
					{
						
						case 1:   UnterbrVmGrund.Text = "51"; break;
						
						case 2:  UnterbrVmGrund.Text = "52"; break;
						
						case 3:  UnterbrVmGrund.Text = "53"; break;
						
						case 4:  UnterbrVmGrund.Text = "34"; break;
						
						case 5:  UnterbrVmGrund.Text = "35"; break;
						
						default: break;
						
					}
				}
				else
				{
					switch (istate)
					{
						
						case 1:  UnterbrVmGrund.Text = "1"; break;
						
						case 2:  UnterbrVmGrund.Text = "2"; break;
						
						case 3:   UnterbrVmGrund.Text = "3"; break;
						
						case 4:  UnterbrVmGrund.Text = "4"; break;
						
						case 5:  UnterbrVmGrund.Text = "5"; break;
						
						case 6:  UnterbrVmGrund.Text = "6"; break;
						
						case 7:  UnterbrVmGrund.Text = "7"; break;
						
						case 8:  UnterbrVmGrund.Text = "8"; break;
						
						case 9:  UnterbrVmGrund.Text = "9"; break;
						
						case 10:  UnterbrVmGrund.Text = "10"; break;
						
						case 11:  UnterbrVmGrund.Text = "11"; break;
						
						case 12:  UnterbrVmGrund.Text = "12"; break;
						
						case 13:  UnterbrVmGrund.Text = "13"; break;
						
						case 14:  UnterbrVmGrund.Text = "14"; break;
						
						case 15:  UnterbrVmGrund.Text = "15"; break;
						
						case 16:  UnterbrVmGrund.Text = "16"; break;
						
						case 17:  UnterbrVmGrund.Text = "17"; break;
						
						default: break;
						
					}
				}
                // A previous-month interruption with istate 1 to 17 locks both the day field and
                // the reason, with istate as the reason index.
                if ((istate >= 1) && (istate <= 17))
                {
                    Unterbr.Enabled = false;
                    unterbrgrund.SelectedIndex = istate;
                    unterbrgrund.Enabled = false;
                }
			}
            Unterbr.Text = "";
            Unterbr2.Text = "";
			Wiederauf.Text = "";
			unterbrgrund2.SelectedIndex = 0;
            // Up to 2010 without cert, there is one stored interruption. Its day goes into the
            // first slot when there is no resume date or it lies before that date; otherwise it
            // goes into the second. Example: interruption on the 25th, resume on the 20th shows
            // Unterbr2 "25".
            if (monat.jahr <= 2010 && !renverio.cert)
            {
                if (b.wiederauf.Year >= 2005)
                {
                    Wiederauf.Text = "" + b.wiederauf.Day;
                }
                if (b.unterbr.Year >= 2005)
                {
                    if (b.wiederauf.Year < 2005 || b.unterbr < b.wiederauf)
                    {
                        Unterbr.Text = "" + b.unterbr.Day;
                        unterbrgrund.SelectedIndex = b.unterbrgrund;
                    }
                    else
                    {
                        Unterbr2.Text = "" + b.unterbr.Day;
                        unterbrgrund2.SelectedIndex = b.unterbrgrund;
                    }
                }
            }
            else
            {
                // From 2011 or under cert, ub holds three rows of start day, resume day and reason
                // index, with a day of 0 shown as empty.
                unterbrgrund.SelectedIndex = istate;
                Unterbr.Text = (b.ub[0][0] == 0) ? "" : "" + b.ub[0][0];
                Wiederauf.Text = (b.ub[0][1] == 0) ? "" : "" + b.ub[0][1];
                // When Unterbr was locked above in the last month, the reason from istate is kept
                // instead of ub[0][2].
                if (Unterbr.Enabled || monat != renverio.monate.letzter)
                {
                    unterbrgrund.SelectedIndex = b.ub[0][2];
                }
                Unterbr2.Text = (b.ub[1][0] == 0) ? "" : "" + b.ub[1][0];
                Wiederauf2.Text = (b.ub[1][1] == 0) ? "" : "" + b.ub[1][1];
                unterbrgrund2.SelectedIndex = b.ub[1][2];
                Unterbr3.Text = (b.ub[2][0] == 0) ? "" : "" + b.ub[2][0];
                Wiederauf3.Text = (b.ub[2][1] == 0) ? "" : "" + b.ub[2][1];
                unterbrgrund3.SelectedIndex = b.ub[2][2];
                Stundenlohn.Text = StrFn.CurrencyString(b.stundenlohn);
                PKV_KV.Text = StrFn.CurrencyString(b.pkv_kv, 2);
                PKV_PV.Text = StrFn.CurrencyString(b.pkv_pv, 2);
                Rente.Text = "" + b.rente;
                BeschaeftgArt.Text = b.beschaeftgArt;
                lblSvTage.Text = "";
                if (person.an.svtage != 0)
                {
                    lblSvTage.Text = person.an.svtage + " SV-Tage";
                }
            }

			try
			{
                // If the lookup throws, only the number is shown.
                Kkasse.Text = b.kkasse + " " + renverio.kkassen[b.kkasse].name;

            }
			catch
			{
				Kkasse.Text = b.kkasse;
			}
			try
			{
				Umlagekasse.Text = b.umlagekasse + " " + renverio.kkassen[b.umlagekasse].name;
			}
			catch
			{
				Umlagekasse.Text = b.umlagekasse;
			}
			// Index 0 is the default; the search starts at 1 and compares the item's first
			// character with the stored code. The same holds for comboB2 to comboB4.
			comboB1.SelectedIndex = 0;
			for (i = 1; i < comboB1.Items.Count; i++)
			{
				if (comboB1.Items[i].ToString().Substring(0, 1)== (b.b1))
				{
					comboB1.SelectedIndex = i;
					break;
				}
			}
			comboB2.SelectedIndex = 0;
			for (i = 1; i < comboB2.Items.Count; i++)
			{
				if (comboB2.Items[i].ToString().Substring(0, 1)== (b.b2))
				{
					comboB2.SelectedIndex = i;
					break;
				}
			}
			comboB3.SelectedIndex = 0;
			for (i = 1; i < comboB3.Items.Count; i++)
			{
				if (comboB3.Items[i].ToString().Substring(0, 1)== (b.b3))
				{
					comboB3.SelectedIndex = i;
					break;
				}
			}
			comboB4.SelectedIndex = 0;
			for (i = 1; i < comboB4.Items.Count; i++)
			{
				if (comboB4.Items[i].ToString().Substring(0, 1)== (b.b4))
				{
					comboB4.SelectedIndex = i;
					break;
				}
			}
			string taet = b.taetigkeit;
			if (taet != null && taet != "")
			{
				// A value that is a bare number is expanded to the full list text whose first
				// three characters hold the same number.
				int nummer, tbNummer;
				if (!taet.Contains(" ") && int.TryParse(taet, out nummer))
				{
					Berufsgruppen bg = new Berufsgruppen(0);
						
					// Example: "42" matches an entry starting "042", since both parse to 42.
					// Without a match, the bare number is shown.
					for (int ii = 0; ii < bg.count(); ii++)
					{
						string tb = bg.get(ii);
						if (int.TryParse(StrFn.Left(tb, 3), out tbNummer) && tbNummer == nummer)
						{
							taet = tb;
							break;
						}
					}
				}
			}
			else
			{
				taet = "";
			}
			beruf.Text = taet;
			nationalitaet.Text = b.nationalitaet;
			if (b.nationalitaet != null && b.nationalitaet.Trim() != "")
			{
				// There is no break, so the last item starting with the stored value replaces the
				// text.
				foreach (string o in nationalitaet.Items)
				{
					if (o.StartsWith(b.nationalitaet))
					{
						nationalitaet.Text = o;
					}
				}
			}
			status.SelectedIndex = b.status;
			atz.Text = StrFn.CurrencyString(b.atz, 2);
			kug.Text = StrFn.CurrencyString(b.kug, 2);
			UVtarif1.Text = b.uvtarif1;
			UVtarif2.Text = b.uvtarif2;
			UVtarif3.Text = b.uvtarif3;
			UVtarif4.Text = b.uvtarif4;
			UVprz1.Text = System.Convert.ToString(b.uvprz1);
			UVprz2.Text = System.Convert.ToString(b.uvprz2);
			UVprz3.Text = System.Convert.ToString(b.uvprz3);
			UVprz4.Text = System.Convert.ToString(b.uvprz4);
			// The first number is taken from renverio.fst, not from the person.
			UVBN1.Text = renverio.fst.uvBnr;
			UVBN2.Text = b.uvbn2;
			UVBN3.Text = b.uvbn3;
			UVBN4.Text = b.uvbn4;
			if (person.urlaub != null)
			{
                Resturlaub.Text = "" + person.urlaub.resturlaub;
				Zugang.Text = "" + person.urlaub.zugang;
				Von1.Text = "" + person.urlaub.von1;
				Bis1.Text = "" + person.urlaub.bis1;
				Tage1.Text = "" + person.urlaub.tage1;
				Von2.Text = "" + person.urlaub.von2;
				Bis2.Text = "" + person.urlaub.bis2;
				Tage2.Text = "" + person.urlaub.tage2;
				Kommentar.Text = person.urlaub.kommentar;
				ResturlaubNeu.Text = "" + person.urlaub.resturlaubNeu;
			}
			else
			{
                Resturlaub.Text = "";
				Zugang.Text = "";
				Von1.Text = "";
				Bis1.Text = "";
				Tage1.Text = "";
				Von2.Text = "";
				Bis2.Text = "";
				Tage2.Text = "";
				Kommentar.Text = "";
				ResturlaubNeu.Text = "";
			}
            if (person.maennlich)
			{
                geschlecht.SelectedIndex = 0;
			}
			else
			{
                geschlecht.SelectedIndex = 1;
			}
            ags.Text = person.ags;
			try
			{
                // Remaining holiday can only be edited in the first month of the list. If
                // renverio.monate is empty, the exception is ignored and the field keeps its previous
                // state.
                Resturlaub.Enabled = renverio.monate[0] == monat;
			}
			catch
			{
			}
			VglNetto.Text = StrFn.CurrencyString(b.vgl_netto, 2);
			tglKG.Text = StrFn.CurrencyString(b.krankengeld, 2);
			vjahr.SelectedIndex = 0;
			// "vor 2006" is compared as "2005", so a vjahr of 2005 selects it. Index 0 stays if
			// nothing matches.
			for (int vi = 0; vi < vjahr.Items.Count; vi++)
			{
				string s = vjahr.Items[vi].ToString();
				if (s == "vor 2006")
					s = "2005";
				if (s == person.vjahr.ToString())
				{
					vjahr.SelectedIndex = vi;
					break;
				}
			}
			Faktor.Text = StrFn.CurrencyString(b.faktor, 3);
            Privatekv.Text = StrFn.CurrencyString(b.privkv, 2);
            EintrittWieder.Visible = false;
            AustrittWieder.Visible = false;
            wEnde.Visible = false;
            wBeginn.Visible = false;
            int bundesland = renverio.fst.getBundesland(b.bundesland);
            // A Bundesland of 0 or equal to the one in renverio.fst selects index 0; otherwise its
            // number is used as the index.
            if (bundesland == 0 || bundesland == (int)renverio.fst.bundesland)
            {
                comboBundesland.SelectedIndex = 0;
            }
            else
            {
                comboBundesland.SelectedIndex = renverio.fst.getBundesland(b.bundesland);
            }
            // Without cert, these two fields keep whatever text they had before.
            if (renverio.cert)
            {
                Eintrittsgrund.Text = b.eintrittsgrund.ToString();
                Austrittsgrund.Text = b.austrittsgrund.ToString();
            }
            // The key is set only here, after every field is filled.
            displayedKey = person.key;
        }
    }
}
