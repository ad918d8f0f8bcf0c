/*
 * Handlers for the main window's month menu and toolbar: they create, open and delete billing
 * months, and start the payroll, contribution, tax and report dialogs for the current month and
 * employee. The form keeps aktMonat, aktPerson and isRueckrechnung, and these handlers read and
 * change them. Each month switch follows the same steps: datenAusDialog saves the open entry,
 * aktPerson is cleared, aktMonat is set, initPersonen rebuilds the list, the previous employee is
 * reselected by key, and datenInDialog fills the form again. A new month is built only from the
 * last month, by copying and adjusting each person and then recalculating.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using SyroZa;
using System.IO;

namespace Renverio
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Creates the month after the last one. It runs only while the last month is open, because
		/// the new month is built from the persons of aktMonat.
		/// </summary>
		private void miMonatNeu_Click(object sender, System.EventArgs e)
		{
			// neuen Monat anlegen
			if (renverio.monate.letzter != aktMonat)
			{
				MessageBox.Show("Monat " + aktMonat.jahr+" ist nicht der letzte Abr.-Monat.\n\nBitte mit <Monat öffnen> den letzten Abr.-Monat anwählen.\n"
					,"Neuer Monat nicht möglich",MessageBoxButtons.OK);
				return;
			}
			string sHinweis = "";
			// With cert set, the confirmation text also tells the user how to reach the closed
			// month later to send its contribution statements and reports.
			if (renverio.cert)
			{
				sHinweis = "\n\nHinweis:\nVersendung der Beitragsnachweise und Meldungen\nfür den abgeschlossenen Monat:\n  <Datei> <Monat öffnen>\n  abgeschlossenen Monat anwählen, Auswertung, ...";
			} // cert
			if (System.Windows.Forms.MessageBox.Show("Neuen Monat anlegen?"+sHinweis
				,"Neuen Monat anlegen",System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Question,System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
			{
				string zeichenkette = "";
				// Blocks the step from December of the program year into January, because that
				// January would need the following year's values.
				if (renverio.programmjahr == aktMonat.jahr && aktMonat.monat == 12)
				{
					zeichenkette = aktMonat.jahr.ToString();
					MessageBox.Show("Mit der Programmversion "+zeichenkette+" kann der Januar des\nFolgejahres nicht angelegt werden, weil die\n"
						+"Ergebnisse fehlerhaft wären. Bitte ab Ende Dezember\nauf Version des Folgejahres updaten","Neuer Monat noch nicht möglich",MessageBoxButtons.OK);
					return;
				}
				// Called after the checks and the user's confirmation, and before the rate file or
				// any month data is changed.
				this.sicherungskopieAnlegen(true);
				// ein neuer Monat wird nur angelegt, wenn seit der letzten berechnung keine Änderungen an der Datenbank vorgenomen wurden:
				// sonst wird der Vormonat neu berechnet
				DateTime anfang = DateTime.Today;
				// ok becomes true only when the rate file exists and is not older than the fixed
				// cutoff date below. A missing or outdated file leaves it false, and the update
				// prompt then shows.
				bool ok = false;
				string datei = "KkSaetze.xml";
				datei = Path.Combine(renverio.kkassen.getPathKK(), "KkSaetze.xml");
				if (File.Exists(datei))
				{
					anfang = System.IO.Directory.GetLastWriteTime(datei);
				    // A file last written before the hard-coded cutoff is deleted and reported as
				    // too old.
				    if (anfang < new System.DateTime(2005,1,16) )
					{
						// noch xml-Datei
						File.Delete(datei);
						File.Delete(datei);
						zeichenkette = "<zu alt>";
						ok = false;
					}
					else
					{
						zeichenkette = anfang.ToString();
						ok = true;
					}
				}
				else
				{
					zeichenkette = "<nicht vorhanden>";
				} // File exists
				DateTime heute = DateTime.Today;
				// Offers a download when the file is more than 15 days old, is missing or too old,
				// or when the last month is the one year-end month hard-coded here.
				if (anfang.AddDays(15) < heute || !ok || (renverio.monate.letzter.jahr == 2014 && renverio.monate.letzter.monat == 12))
				{
					if (System.Windows.Forms.MessageBox.Show("Die Beitragssatzdatei ist vom "
						+zeichenkette+" (älter als 15 Tage).\nBitte bestätigen Sie das automatische Update mit 'OK'.\n\nFalls kein Internet: KK-Sätze manuell pflegen und\nabbrechen.\n","Beitragssatzdatei updaten",
						System.Windows.Forms.MessageBoxButtons.OKCancel) != System.Windows.Forms.DialogResult.Cancel)
					{
						// Download errors are swallowed, so the new month is still created with
						// whatever rates are on hand.
						try
						{
							renverio.kkassen.download();
						}
						catch
						{}					    
					} // Cancel
				} // updaten					

				// Saves the form entries and recalculates the current month before copying, so the
				// copied persons start from the latest values.
				datenAusDialog();
				renverio.monatNeuberechnen(aktMonat); // Basis für neuen Monat
				string letzterPerskey = null;
				if (aktPerson != null)
				{
					letzterPerskey = aktPerson.key;
				}
				// Cleared before the new month exists so the form no longer points at a person of
				// the old month. The key saved above is used to reselect the person afterwards.
				aktPerson = null;
				// Next month: December gives (year+1, 12%12+1 = 1), and any other month m gives
				// (year, m+1). After this call monate.letzter is the new month.
				renverio.monate.neu(aktMonat.jahr+(aktMonat.monat==12?1:0),(aktMonat.monat%12)+1);
				// Filled by getUnterbrechung2010 for each person. It is declared once and reused
				// across the loop.
				DateTime w = new DateTime();
				// Personeneinträge kopieren
				foreach (string k in aktMonat.personen.Keys)
				{
					// leere Person:
					renverio.monate.letzter.personen.neu(k,renverio.fst.kistrk);
					// Daten kopieren:
					Person p = new Person (aktMonat.personen[k]);
					// The empty entry made by personen.neu is replaced by a copy of the old
					// month's person. The fields set next move the copy into the new month.
					renverio.monate.letzter.personen[k]=p;
					p.an.monat = renverio.monate.letzter.monat;
					p.an.jahr = renverio.monate.letzter.jahr;
					p.an.kistrk = renverio.fst.kistrk;
					if (renverio.monate.letzter.jahr == 2015)
					{
						if (renverio.monate.letzter.monat == 1 || renverio.monate.letzter.monat == 2)
						{
							// In the first two months of that year, only a warning is shown when
							// the gross lies strictly between 40000 and 45000 (400 and 450 € in
							// the message) and pgs is not 109. The person is left unchanged.
							if ((p.an.calcBrutto > 40000 && p.an.calcBrutto < 45000) && p.an.pgs != 109)
							{
								MessageBox.Show("Das Gehalt von AN "+p.name+" beträgt zwischen 400 und 450 €.\nWahrscheinlich wird für diesen AN die Übergangsregelung zur Gleitzone angewandt.\n" +
									"Diese Übergangsregelung ist zum 31.12.2014 ausgelaufen.\nHandlungsbedarf: \n"+
									"     Entweder Gehalt auf 451 € anheben (keine SV-Meldung erforderlich) \n"+
									"     oder AN als Minijobber melden.\n"
									,"Prüfung Übergangsregelung",MessageBoxButtons.OK);
							}
						}
					}
					// ver.di-Sätze ändern Januar jeden Jahres
					if (renverio.monate.letzter.monat == 1)
					{
						// In January the limits of a person without mehrfach are read again from the
						// program data for the new month, because the yearly values change.
						if (!p.an.mehrfach)
						{
							// Each ProgrammDaten is built for the new month, so the limits come
							// from the new year's values. Persons with mehrfach set keep their own
							// limits.
							p.an.aekv = new ProgrammDaten(renverio,renverio.monate.letzter).kvgrenze;
							p.an.aerv = new ProgrammDaten(renverio,renverio.monate.letzter).rvgrenze;
							if (renverio.cert && p.an.rechtskreisAbw)
							{
								p.an.aerv = new ProgrammDaten(renverio,renverio.monate.letzter).rvgrenzeAbw;
							}
						}
					} // if ver.di-Sätze ändern
					// Urlaub übertragen:
					if (p.urlaub != null)
					{
						// Carries resturlaubNeu into a fresh Urlaub record as its resturlaub.
						// Every other leave value starts empty.
						int neu = p.urlaub.resturlaubNeu;
						p.urlaub = new Person.Urlaub();
						p.urlaub.resturlaub = neu;
					}
					// Arbeitsstunden & Urlaubszahlung löschen, falls Austritt im Vormonat:
					if (p.an.austritt.Year * 12 + p.an.austritt.Month == renverio.monate.letzter.jahr * 12 + renverio.monate.letzter.monat - 1)
					{
						// keine Bezüge & Arbeitsstunden nach letztem Monat
						for (int i = 0; i < p.an.gehaltsposten.Count ; i++)
						{
							// Runs only when the exit month equals the month before the new one,
							// measured as year*12+month. For a new January of year Y the target is
							// Y*12+0, which equals December of Y-1. Every recurring posting is
							// then set to 0.
							Gehaltsposten gp = (Gehaltsposten)p.an.gehaltsposten[i];
							gp.betrag = 0;
							p.an.arbeitsstunden = 0;
						}
					} // letzter Monat
					// Abgangsbezüge aufheben: Berechnung durch Eintrag im Gehaltsposten
					for (int n = 0; n < p.an.bezuege.Length ; n++)
					{
						// Clears positive entries whose Lohnart has sonst set and is of type
						// Bezug, so one-off payments are not repeated. An exception for an entry
						// is ignored and leaves that entry as it is.
						Gehaltsposten gp = p.an.bezuege[n] ;
						try
						{
							if (gp.betrag >0)
							{
								Lohnart l = renverio.lohnarten[p.an.bezuege[n].lohnart];
								if (l.sonst && l.typ == Lohnart.Typ.Bezug)
								{
									p.an.bezuege[n].betrag = 0;
								} // Nachzahlung
							} // if betrag > 0
						}
						catch 
						{}
					}
					// Krankengeld löschen, wenn Wiederaufnahme vom AG der Arbeit im Abrechnungsmonat vorliegt:
					if (p.an.wiederauf.Year > 1900 && p.an.wiederauf >= p.an.unterbr)
					{
						// A resumption date counts as set only when its year is above 1900. When
						// it is set and not before the interruption start, sick pay and the
						// comparison net are cleared.
						p.an.krankengeld = 0;
						p.an.vgl_netto = 0;
						p.an.unterbrgrund = 0;
					} // Wiederaufnahme
					// MuSchu-Beginn und Wiederaufnahme löschen
					p.an.unterbr = new DateTime(1000,1,1)  ;
					p.an.wiederauf = new DateTime(1000,1,1)  ;
					// Krankengeld löschen, wenn ganzer Monatsanspruch ausgeschuöpft:
					if (p.an.ub != null)
					{
						// Sick pay is cleared when the first or second pair of ub has an end value
						// and the following pair has no start, or when the third pair has an end
						// value. Afterwards all 4×3 cells are reset to 0.
						if ((p.an.ub[0][1] != 0 && p.an.ub[1][0] == 0) || (p.an.ub[1][1] != 0 && p.an.ub[2][0] == 0) || p.an.ub[2][1] != 0)
						{
							p.an.krankengeld = 0;
							p.an.vgl_netto = 0;
						}
						// Unterbrechungsangaben löschen:
						for (int l = 0; l < 4; l++)
						{
							for (int j = 0; j < 3; j++)
							{
								p.an.ub[l][j] = 0;
							}							
						}
					}
		            // Reset for each person before getUnterbrechung2010 fills grund and w by
		            // reference for the new month.
		            int grund = 0;
					if (aktMonat.jahr > 2010 || renverio.cert)
					{
						renverio.getUnterbrechung2010(renverio.monate.letzter,p, ref w, ref grund);
						// For codes 9, 10, 11, 13 and 14, every recurring posting is zeroed
						// together with the hours.
						if (grund == 9 || grund == 10 || grund == 11 || grund == 13 || grund ==14)
						{
							// ohne Dauerbuchungen
							for (int i = 0; i < p.an.gehaltsposten.Count ; i++)
							{
								Gehaltsposten gp = (Gehaltsposten)p.an.gehaltsposten[i];
								gp.betrag = 0;
								gp.stLohn = 0;
								gp.stAnz  = 0;
								p.an.arbeitsstunden = 0;
							}
						}
						else if (grund >=1 && grund <=7)
						{
							// ohne Dauerbuchungen
							for (int i = 0; i < p.an.gehaltsposten.Count ; i++)
							{
								// For codes 1 to 7, only postings of typ 0 are zeroed, and only
								// when their Lohnart exists and has slbezug unset. Other postings
								// carry over unchanged.
								Gehaltsposten gp = (Gehaltsposten)p.an.gehaltsposten[i];
								Lohnart l = renverio.lohnarten[gp.lohnart];
								if (l != null)
								{
									if (gp.typ == 0 && !l.slbezug)
									{
										gp.stLohn = 0;
										gp.stAnz  = 0;
										gp.betrag = 0;
										p.an.arbeitsstunden = 0;
									} // Laufende Lohnart
								}
							}
						}
					}

					// Berechnung Urlaubsrückstellung löschen

					p.an.rr = 0;
					// These values and berechnungssumme are reset for each person before the
					// calculation below. berechnungssumme is set to 99999999 once the loop ends.
					p.an.rrab = 0;
					renverio.berechnungssumme = 0;
					// A notice only, for that year, when svp lies strictly between 40000 and 45000
					// and the Gleitzone is staendig.
					if (renverio.monate.letzter.jahr == 2013 && p.an.svp < 45000 && p.an.svp > 40000 && p.an.gleitzone == An.Gleitzone.staendig)
					{
						MessageBox.Show("Monatsgehalt von AN "+p.name+" unter € 450.\nTrotz Erhöhung des Gleitzonenbeginns ´von € 400 auf € 450\n"
							+"kann der AN bis 31.12.2014 in der Gleitzone bleiben.\nDazu bitte unter <Personal> <Berechnungsdaten> unten\n"
							+"das Feld 'Überg.-Regel Gl 2013' aktivieren.\n");
					}
					// Runs the calculation for the copied person in the new month. The instance is
					// not stored.
					new Berechnung(p,p.an,renverio,renverio.monate.letzter);
				} // foreach Person

				// ggf. zurück zu neu angelegter Person
				aktMonat     = renverio.monate.letzter;
				// Runs only after aktMonat points to the new month, and the month is recalculated
				// again before the person list is rebuilt.
				updateCert();
				renverio.monatNeuberechnen(aktMonat); // Basis für neuen Monat
				initPersonen();
				// alte Person wieder auswählen:
				if (letzterPerskey != null)
				{
					// The keys were copied from the previous month, so the saved key exists in the
					// new month.
					Personen.SelectedItem = renverio.monate.letzter.personen[letzterPerskey];
				}
				labelAktMonat.Text = String.Format("{0}",aktMonat);
				renverio.berechnungssumme = 99999999;
				datenInDialog();

			} // YesNo
		}

		private void miMonatOeffnen_Click(object sender, System.EventArgs e)
		{
			// Monat öffnen oder rückrechnen
			monatOeffnen(false);
		} // Monat öffnen
		private bool monatOeffnen(bool isRueckrechnung)
		{
			// aktuellen Monat sichern:
			try 
			{
				datenAusDialog();
				// When aktPerson is null, aktPerson.ToString() throws. The catch below then shows
				// the empty-employee message and returns false.
				Monate monate = new Monate(renverio, aktMonat, isRueckrechnung, aktPerson.ToString(),0);
				if (monate.ShowDialog() == DialogResult.OK)
				{
					// Stops when the dialog closes with OK but no month was chosen. The current
					// month stays open.
					if(monate.selected == null)
					{
						return false;
					}
					datenAusDialog();
					// Namen des letzten ans merken:
					string letzterPerskey = null;
					if (aktPerson != null)
					{
						letzterPerskey = aktPerson.key;
					}
					aktPerson = null;
					if (isRueckrechnung)
					{
						// Only ever set to true here. A later ordinary open does not reset it.
						this.isRueckrechnung=true;
					} //Rückrechnung
					aktMonat     = monate.selected;
					initPersonen();
					// alte Person wieder auswählen:
					if (letzterPerskey != null)
					{
						// When the saved employee is missing in the chosen month, the first key of
						// that month is selected. A month with no persons leaves the selection
						// empty.
						if (aktMonat.personen[letzterPerskey] != null)
						{
							Personen.SelectedItem = aktMonat.personen[letzterPerskey];
						}
						else
						{
							if (aktMonat.personen.Keys.Count >0)
							{
								Personen.SelectedItem = aktMonat.personen[(string)((IList)aktMonat.personen.Keys)[0]] ;
							}
							else
							{
								Personen.SelectedItem = null ;
							}
						}
					} // letzter ans
					labelAktMonat.Text = String.Format("{0}",aktMonat);
					datenInDialog();
					// Returns true only when the opened month is not the last one. Choosing the
					// last month or cancelling returns false.
					if (aktMonat != renverio.monate.letzter)
					{
						return true;
					}
				} // OK
				return false;
			}
			catch
			{
				// Catches every exception from the steps above, and the message always names the
				// empty employee case.
				MessageBox.Show("Monatswechsel mit leerem AN-Feld nicht möglich:\nBitte wählen Sie die Gehaltseingabe für einen Arbeitnehmer aus.");
				return false;
			}
		}


		private void miMonatLoeschen_Click(object sender, System.EventArgs e)
		{
			// aktP aktuellen Monat löschen
			if (renverio.monate.Count== 1)
			{
				MessageBox.Show("Der einzige angelegte Monat kann nicht gelöscht werden.","Löschen nicht möglich."
					,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				return;
			}
			// Only the last month can be deleted, and only while it is open, so deletion always
			// removes the end of the month list.
			if (renverio.monate.letzter.jahr != aktMonat.jahr || renverio.monate.letzter.monat != aktMonat.monat)
			{
				MessageBox.Show("Nur vom aktuellen Monat aus kannder aktuelle Monat gelöscht werden "
					,"Bitte in den aktuellen Monat wechseln.",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				return;				
			}
			if (renverio.cert)
			{
				// letzten Monat löschen nicht möglich, wenn letzter KK-Archiveintrag >= letzten monat - 1: (Beitragsnachweis);
				int aktmonat = 0 ;
				for (int i = 0 ; i < renverio.fst.kkArchiv.Count ; i++)
				{
					SyroZa.Fst.Versandarchivkkassen arch = (SyroZa.Fst.Versandarchivkkassen)renverio.fst.kkArchiv[i];		
					// The archive month is yyyymm; January is counted as month 13 of the year
					// before, so the previous month of January is December of that year.
					aktmonat = aktMonat.jahr * 100 + aktMonat.monat;
					// The archive month is stored as yyyymm. Example: for March of year Y the
					// limit is Y*100+3-1 = Y*100+2, February. For January it is (Y-1)*100+13-1 =
					// (Y-1)*100+12, December of the year before.
					if (aktMonat.monat == 1)
					{
						aktmonat = (aktMonat.jahr - 1) * 100 + 13;
					}
					// Any archive entry at or after the previous month blocks deletion, because
					// statements for that month have already been sent.
					if (arch.monat >= (aktmonat-1))
					{
						MessageBox.Show(
							"Beitragsnachweise für den vorhergehenden Monat wurden bereits"+
							"versandt. Der aktuelle Monat kann nicht mehr gelöscht werden.\n\n" +
							"Berichtigungen müssen über <Sonstiges> <Rückrechnung> erfolgen."
							,"Rückkehr in den Vormonat nicht möglich."
							,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
						return;
					}					
				}
			} // cert
			Boolean deleteMonth = true;
			if (MessageBox.Show("Letzten Monat löschen?","Bestätigung",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1) != DialogResult.Yes)
			{
				deleteMonth = false;
			}
			if (deleteMonth)
			{
				// Entries are saved, and the archive entries of the month are removed, before the
				// month itself is deleted.
				datenAusDialog();
				if (renverio.cert)
				{
					// auch Archiv löschen:
                    renverio.meldearchiv.RemoveMonat(renverio.monate.letzter.jahr, renverio.monate.letzter.monat);
				}
				string letzterPerskey = null;
				if (aktPerson != null)
				{
					letzterPerskey = aktPerson.key;
				}
				aktPerson = null;
				// After this call monate.letzter is the month before the deleted one, and it
				// becomes the open month.
				renverio.monate.aktmonatLoeschen();
				aktMonat     = renverio.monate.letzter;
				initPersonen();
				// alte Person wieder auswählen:
				if (letzterPerskey != null)
				{
					// The saved key may not exist in the earlier month. The selection is then
					// whatever the indexer returns for a missing key.
					Personen.SelectedItem = renverio.monate.letzter.personen[letzterPerskey];
				}
				labelAktMonat.Text = String.Format("{0}",aktMonat);
				datenInDialog();
			}
		} // akt Monat Löschen


		/// <summary>
		/// The checks are separate ifs, not else-if, and each button matches at most one of them.
		/// </summary>
		private void toolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if (e.Button == tbPersonen)
			{
				miPersonen_Click(sender,e);
			}
			// Details
			if (e.Button == tbDetails)
			{
				tbDetails_Click();
			}
			// Monat öffnen
			if (e.Button == tbOpen)
			{
				mi_openMandant_Click(sender,e);
			}
			// Monate
			if (e.Button == tbMonate)
			{
				miMonatOeffnen_Click(sender,e);
			}
			// Krankenkassen
			if (e.Button == tbKkassen)
			{
				miKrankenkassen_Click(sender,e);
			}
			// Mandantenstammdaten
			if (e.Button == tbFst)
			{
				miMandantenstammdaten_Click(sender,e);
				// Recalculates after the company data dialog closes, because settings there change
				// the results.
				berechne();
			}
			if (e.Button == tbDrucken)
			{
				miGehaltsabrechnung_Click(sender,e);
			}
			// Lohnarten
			if (e.Button == tbLohnarten)
			{
				miLohnarten_Click(sender,e);
			}
			// Lohnsteuer
			if (e.Button == tbSteuern)
			{
				miLohnsteuer_Click(sender,e);
			}
			// Beitrag
			if (e.Button == tbAbgaben)
			{
				miBeitrag_Click(sender,e);
			}

		} // Toolbarclick
		private void tbDetails_Click()
		{
			Details details = new Details(renverio,aktPerson,aktMonat);
			details.ShowDialog();
		} // Details

		private void miMandantenstammdaten_Click(object sender, System.EventArgs e)
		{
			datenAusDialog();
			Fst fst = new Fst(renverio,aktMonat);
			// The limits and the recalculation below run whatever result the dialog returns.
			fst.ShowDialog();
			// GRV + RRV anpassen wg cert: GRV sind abhängig von Lohnart 131, die nachträglich gegeben sein kann
			ProgrammDaten pd = new ProgrammDaten(renverio,aktMonat);
			// KV and RV limits are read again for the current month, because changed company data
			// can change them. The abweichender Rechtskreis RV limit applies only with cert.
			if (aktPerson != null && !aktPerson.an.mehrfach)
			{
				aktPerson.an.aekv = pd.kvgrenze;
				aktPerson.an.aerv = pd.rvgrenze;
				if (renverio.cert && aktPerson.an.rechtskreisAbw)
				{
					aktPerson.an.aerv = pd.rvgrenzeAbw;
				}
			}
			renverio.monatNeuberechnen(aktMonat); // neue KVG etc.
			datenInDialog();
		}

		private void miRueckrechnung_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("Rückrechnung steht in dieser Programmversion nicht zur Verfügung."
				,"Rückrechnung nicht verfügbar",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Returns true only when an employee is selected and that employee's month and year equal
		/// the last month's.
		/// </summary>
		private bool speichern()
		{
			if(aktPerson == null)
			{
				return false;
			}
			if (aktPerson.an.monat != renverio.monate.letzter.monat || aktPerson.an.jahr != renverio.monate.letzter.jahr)
			{
				return false;
			}
			return true;
		}

		private void miGehaltsabrechnung_Click(object sender, System.EventArgs e)
		{
			ProgrammDaten pd = new ProgrammDaten(renverio,aktMonat);
			long pkvzuschuss = 0;
			// Each warning that tests mkwarnung clears it once shown, so later warnings that test
			// the flag stay silent for the rest of the run.
			if (aktPerson.an.jahr == 2013 && aktPerson.an.gleitzone == An.Gleitzone.staendig && aktPerson.an.svp > 40000 && aktPerson.an.svp < 45000 && !aktPerson.an.gleitzone2013  && renverio.mkwarnung)
			{ // nicht wichtig, da nach Hinweis Schalter gesetzt werden kann.
				MessageBox.Show("Monatslohn von "+aktPerson.name+" unter € 450 und Gleitzone\naktiv. Dies ist nur möglich, wenn die Beschäftigung bereits im Dezember 2012\n"
					+"bestand. In diesem Fall bitte unter <Personal> <Berechnungsdaten> unten\n"
					+"das Feld 'Überg.-Regel Gl2013' aktivieren.","Gleitzone prüfen"
					,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				renverio.mkwarnung = false;
			}
			// Warns when running pay (svp minus svp_sonst minus slbezug) is above 100 while svtage
			// is 0.
			if (aktPerson.an.svp - aktPerson.an.svp_sonst -aktPerson.an.slbezug > 100 && aktPerson.an.svtage == 0  && renverio.mkwarnung)
			{
				MessageBox.Show("Hinweis: Keine Sozialversicherungstage und lfd. Entgelt.\n\n"
				+"Beiträge werden mit 30 SV-Tagen berechnet.\n\n"
				+"Mögliche Fehlerursache:\n"
				+" - Fehlzeiten\n"
				+" - Eintritts- oder Austrittsdatum\n"
				+" - Einmalzahlung mit Lohnart 'Gehalt'(lfd. Entgelt)\n"
				+"   während einer Fehlzeit oder nach Austritt"
				,"Lfd. Entgelt ohne SV-Tage",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				renverio.mkwarnung = false;
			}
			// PKV-Zuschuss prüfen:
			if (renverio.cert && aktPerson.an.bgs[0] != '0')
			{
				// Kranken-, Pflege-, Rentenversicherung
				pkvzuschuss = 0;
				// AN, der in PKV versichert ist: Kontrolle: ist der Zuschuss zu hoch?
				// bei PKV: Zuschuss in Lohnarten 18011 (Zuschuss KV PKV - AN eHBeg), 18012 (Zuschuss KV PKV - eHBeg vermindert SV)
				// sowie Lohnart 19011 (Zuschuss PV)
                Gehaltsposten gp;
				Lohnart l ;
				long kgz = 0;

				for (int i = 0 ; i < aktPerson.an.gehaltsposten.Count ; i++)
				{
					gp = (Gehaltsposten)aktPerson.an.gehaltsposten[i];
					l = renverio.lohnarten[gp.lohnart];
					if (l != null)
					{
						// Names are compared case-insensitively by prefix, with both spellings of
						// Zuschuss. An frwKV Lohnart also counts as a KV subsidy. The first
						// matching posting is used.
						if ((gp.typ == 0 && (BC.StrFn.Left(l.name,11).ToUpper() == "ZUSCHUSS KV" || BC.StrFn.Left(l.name,10).ToUpper() == "ZUSCHUß KV")) || l.frwKV)
						{
							pkvzuschuss = gp.betrag;
							break;
						}
						// Krankengeldzuschuss
						else if (gp.typ == 0 && BC.StrFn.Left(l.name,19).ToUpper() == "KRANKENGELDZUSCHUSS")
						{
							kgz = gp.betrag;
							break;
						}
					} // if l != null
				} // for
				// Premiums plus 500, halved with integer division. Example: 30000 + 5000 + 500 =
				// 35500, so up to 17750 passes.
				if (pkvzuschuss > (aktPerson.an.pkv_kv + aktPerson.an.pkv_pv + 500)/2)
				{
					MessageBox.Show("Der PKV-Zuschuss übersteigt die Hälfte der Prämie\n"
						+"zur priv. Kranken- u. Pflegeversicherung.\n"
						+"Das ist unzulässig."
						,"Warnung: PKV-Zuschuss zu hoch",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				}
				// The employer's half of the statutory KV and PV contributions. Rates times bases
				// are divided by 10000 with integer division, so fractions are cut off.
				if (pkvzuschuss > (aktPerson.an.kvp*pd.kvall/2 + aktPerson.an.pvp*pd.pvprz/2)/10000)
				{
					string gkv_an = Gehalt.zahl8(aktPerson.an.kvp*pd.kvall/2/10000);
					string gpv_an = Gehalt.zahl8(aktPerson.an.pvp*pd.pvprz/2/10000);
					MessageBox.Show("Der PKV-Zuschuss übersteigt den beitragsfreien gesetzlichen Beitrag\n"
						+"des Arbeitgebers von KV "+gkv_an+" PV "+gpv_an+" zur gesetzl. KV/PV.\n"
						+"Das ist unzulässig.","Warnung: PKV-Zuschuss zu hoch"
						,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				}
				if (kgz > 5000)
				{
					// An sttage of 0 is replaced by 30, so the proration below never divides by
					// zero.
					long svt = aktPerson.an.sttage;
					if (svt == 0)
					{
						svt = 30;
					}
					// The difference between comparison net and 30 days of sick pay is scaled by
					// the share (svt − svtage)/svt. Example: 50000 × (30 − 10) / 30 = 33333, and
					// the warning shows when that is at most kgz + 1000.
					if ((aktPerson.an.vgl_netto - aktPerson.an.krankengeld * 30) * (svt-aktPerson.an.svtage) / svt <= kgz + 1000)
					{
						MessageBox.Show("Der Krankengeldzuschuss übersteigt die Differenz\n"
							+"Vergleichsnettolohn - tägliches Krankengeld*30\n"
							+"Das ist unzulässig."
							,"Warnung: KG-Zuschuss zu hoch",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					}
				}
			}
			if (renverio.cert && aktPerson.an.bgs[1] == '0')
			{
				// kein ALF prüfen
				if (aktPerson.an.bgs[0] != '0' || aktPerson.an.bgs[2] != '0')
				{
					pkvzuschuss = 0;
					Gehaltsposten gp;
					Lohnart l ;
					for (int i = 0 ; i < aktPerson.an.gehaltsposten.Count ; i++)
					{
						gp = (Gehaltsposten)aktPerson.an.gehaltsposten[i];
						l = renverio.lohnarten[gp.lohnart];
						if (l != null)
						{
							if (gp.typ == 0)
							{
								if (BC.StrFn.Left(l.name,14).ToUpper() == "ZUSCHUSS RV"  || BC.StrFn.Left(l.name,13).ToUpper() == "ZUSCHUß RV" )
								{
									pkvzuschuss = gp.betrag;
									break;
								}
							}
						} // if l != null
					} // for
					// Computed from the base and rate plus 5000, then halved and divided by 10000.
					// The same value is the limit and the amount shown in the message.
					string rv_an = Gehalt.zahl8((aktPerson.an.rvp*pd.rvprz+5000)/2/10000);
					if (pkvzuschuss > 0 && pkvzuschuss >  (aktPerson.an.rvp*pd.rvprz+5000)/2/10000)
					{
						MessageBox.Show("Der RV-Zuschuss übersteigt den Beitrag des ANs\n"
							+"von "+rv_an+" bei Versicherung in der gesetzlichen Rentenversicherung.\n"
							+"Das ist unzulässig."
							,"Warnung: RV-Zuschuss zu hoch",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					}
				}
			}

			bool bMk2 = false;
			// Runs only without cert and when more than three months exist, and only for months 2
			// and 3.
			if(!renverio.cert && renverio.monate.Count > 3)
			{
				// cert: 2 Jahresbezüge zulässig

				if (aktMonat.monat== 2 || aktMonat.monat == 3)
				{
					bMk2 = false;
					if (aktMonat.monat== 2 || aktMonat.monat == 3)
					{
						//für zweiten monat des jahres:
						if (aktPerson.an.mk)
						{
							// Vormonat checken
							Person vormonatPerson;
							Monat vormonat;
							renverio.monate.vormonatPerson(aktMonat,aktPerson,out vormonat,out vormonatPerson);
							// Walks back over at most two earlier months. February checks January
							// only. March checks February, and then January after bMk2 is set, and
							// the next pass then stops.
							do
							{
								if (vormonat != null && vormonatPerson != null)
								{
									if (vormonatPerson.an.mk)
									{
										MessageBox.Show("Im Vormonat dieses Jahres wurde eine Einmalzahlung dem " 
											+" Vorjahr zugeordnet (Märzklausel).\n"
											+"Die Einmalzahlung im lfd. Monat führt zur erneuten Anwendung der Märzklausel\n\n"
											+"Das wird unübersichtlich und sollte vermieden werden."
											,"Doppelte Märzklausel",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
										bMk2 = true;
									}							
								}
								// Vormonat prüfen:
								if (bMk2 || aktMonat.monat != 3)
								{
									break;
								}
								renverio.monate.vormonatPerson(vormonat,vormonatPerson,out vormonat,out vormonatPerson);
								bMk2 = true;
							} while (true);
						}

					}
				}
			}

			// The general March-clause notice shows only when the loop above left bMk2 false.
			if (!bMk2 && !renverio.cert && renverio.monate.Count > 3 && aktMonat.monat <= 3 && renverio.mkwarnung)
			{
				bMk2 = false;
				if (aktPerson.an.mk)
				{
					MessageBox.Show("Es liegt eine Einmalzahlung (EGA) vor. Diese wird dem Vorjahr\n"
						+"zugeordnet (Märzklausel), weil die Beitragsbemessungsgrenze (BBG) überschritten wird.\n\n"
						+"Die Märzklausel läßt sich ggf. umgehen, indem das EGA in die Lohnabrechnung des Dezembers\n"
						+"oder des Aprils verlagert oder auf mehrere Monate aufgeteilt wird.\n\n"
						+"Prüfen Sie ob unter SV-Meldung eine richtige Sondermeldung (Md 54) erstellt wurde.\n"
						+"Ansonten muss die Sondermeldung manuell erfolgen.\n"
						,"Märzklausel ausgelöst."
						,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					renverio.mkwarnung = false;
				}
			}
			// With cert, a warning appears when an employee who joined before this year has no
			// carried-forward KV or RV values. This check ignores mkwarnung, but it clears the
			// flag.
			if (renverio.cert && aktMonat.monat <= 3 && aktPerson.an.mk && aktPerson.an.eintritt.Year < aktMonat.jahr
				&& aktPerson.an.Vortragswerte.vkvp == 0 && aktPerson.an.Vortragswerte.vrvp == 0)
			{
				MessageBox.Show("Es liegt eine Einmalzahlung (EGA) vor. Diese wird dem Vorjahr\n"
					+"zugeordnet (Märzklausel), weil die Beitragsbemessungsgrenze (BBG) überschritten wird.\n\n"
					+"Es müssen Vortragswerte eingegeben werden, da das Eintrittsdatum des ANs im Vorjahr liegt.\n\n"
					+"Zeitraum Januar: Personalstammdaten.\n\n"
					+"Prüfen Sie ob unter SV-Meldung eine richtige Sondermeldung (Md 54) erstellt wurde.\n"
					+"Ansonten muss die Sondermeldung manuell erfolgen.\n"
					,"Märzklausel ausgelöst."
					,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				renverio.mkwarnung = false;
			}

			// ab cert: prüfen, ob sich kg Zuschuss taggenau berechnen läßt:
			if (renverio.cert && renverio.getUnterbrkrank(aktPerson.an))
			{
				long kgz = 0;
                Gehaltsposten gp;
				Lohnart l ;
				for (int i = 0 ; i < aktPerson.an.gehaltsposten.Count ; i++)
				{
					gp = (Gehaltsposten)aktPerson.an.gehaltsposten[i];
					l = renverio.lohnarten[gp.lohnart];
					if (l != null)
					{
						// Krankengeldzuschuss
						if (gp.typ == 0 && BC.StrFn.Left(l.name,19).ToUpper() == "KRANKENGELDZUSCHUSS")
						{
							kgz = gp.betrag;
							break;
						}
					} // if l != null
				} // for
				if (kgz > 0)
				{
					// Allowance = comparison net minus 30 days of sick pay, prorated over
					// kranktage out of 30. Example: 200000 − 5000×30 = 50000, and for 12 days
					// 50000 × 12 / 30 = 20000.
					long freibetrag = aktPerson.an.vgl_netto - aktPerson.an.krankengeld*30;
					long abzug = freibetrag * aktPerson.an.kranktage/30;

					if (kgz > abzug)
					{
						MessageBox.Show("Der Krankengeldzuschuss übersteigt den Freibetrag bei Krankheit:\n"
							+"Freibetrag: "+BC.StrFn.CurrencyString(freibetrag,2)
							+" = "+BC.StrFn.CurrencyString(aktPerson.an.vgl_netto)+" - "+BC.StrFn.CurrencyString(aktPerson.an.krankengeld*30,2)
							+"\n\n"
							+"Anteiliger Freibetrag für "+aktPerson.an.kranktage.ToString()+" Tage "+BC.StrFn.CurrencyString(abzug,2)
							+"\n\n"
							+"Der den Freibetrag übersteigende Betrag ist SV-Pflichtig und verursacht SV-Tage."
							,"Warnung: KG-Zuschuss zu hoch",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
						renverio.mkwarnung = false;
					} // zu hoch
				}
			}

			// All checks above only warn, so the payslip dialog opens in every case.
			Gehalt gehalt = new Gehalt(renverio,aktMonat,aktPerson,isRueckrechnung);
			gehalt.ShowDialog();

		} // Gehaltsabrechnung

		private void miLohnkonto_Click(object sender, System.EventArgs e)
		{
			Lohnkonto lohnkonto = new Lohnkonto(renverio, aktMonat,aktPerson);
			if (lohnkonto.ShowDialog() == DialogResult.OK)
			{
				SyroZa.Rtf.open(lohnkonto.filename);
			}
		}

		private void miBeitrag_Click(object sender, System.EventArgs e)
		{
			// Every insurer used in the month must exist in the rate file. The first missing one
			// stops the handler before anything is recalculated.
			foreach (string bn in renverio.kkassen.UsedKeys(aktMonat))
				if (renverio.kkassen[bn] == null)
				{
					MessageBox.Show("Die Krankenkasse " + bn + " fehlt in der Beitragssatzdatei.\nBitte die Sätze mit <Stammdaten> <Krankenkassen> <Download> laden.",
						"KK-Beitragsnachweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
			// During a Rückrechnung the month is not recalculated before the contribution dialog
			// opens.
			if(!isRueckrechnung)
			{
				renverio.monatNeuberechnen(aktMonat);
			}			
			Beitrag beitrag = new Beitrag(renverio,aktMonat);
			beitrag.ShowDialog();
		}

		private void miLohnjournal_Click(object sender, System.EventArgs e)
		{
			Lohnjournal lohnjournal = new Lohnjournal(renverio, aktMonat);			
			if (lohnjournal.ShowDialog() == DialogResult.OK)
			{
				SyroZa.Rtf.open(lohnjournal.filename);
			}
		}

		private void miSozialversicherung_Click(object sender, System.EventArgs e)
		{
			// A person must be selected in the list, because the dialog is opened with that
			// person's key.
			if (Personen.SelectedItem == null)
			{
				MessageBox.Show("Keine Person gewählt","Person auswählen"
					,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				return ;
			}
			Sozialversicherung sozial = new Sozialversicherung(renverio,aktMonat,((Person)Personen.SelectedItem).key);
			sozial.ShowDialog();
		}

		private void miLohnsteuer_Click(object sender, System.EventArgs e)
		{
			Lohnsteuer lohnsteuer = new Lohnsteuer(renverio,aktMonat);
			lohnsteuer.ShowDialog();
		}

		private void miLohnsteuerbescheinigung_Click(object sender, System.EventArgs e)
		{
			// If protocol tickets exist, the protocol view opens instead of the certificate
			// dialog.
			if (renverio.lstb.tickets.Count != 0)
			{
				LstbProtokoll lstbFileInfo = new LstbProtokoll(renverio,aktMonat, aktPerson);
				lstbFileInfo.ShowDialog();
			}
			else
			{
				Lstb lstb = new Lstb(renverio,aktMonat, aktPerson);
				lstb.ShowDialog();
			}
		}
		private void miBuchungsliste_Click(object sender, System.EventArgs e)
		{
			Buchungsliste buch = new Buchungsliste(renverio,aktMonat);
			buch.ShowDialog();
		}

		private void miAAG_Click(object sender, System.EventArgs e)
		{
			DialogResult dr;
			// The AAG form opens only if the user confirms this notice with OK.
			dr = MessageBox.Show
				("\nAAG-Meldungen stellt die ITSG in SVNET nicht zur Verfügung.\n"
				+"Sie benötigen das Computerprogramm sv.net/comfort.\n\n"
				+"Unser Dienstleistungsbüro kann bei Bereitstellung der Daten die Mel-\n"
				+"dung übernehmen (Geführ € 12,50, Telefon: 0900/000-000-0).\n"
				+"Email: kontakt@dienstleister.example'\n"
				+"Klicken Sie 'OK', füllen Sie das Folgeformular aus, klicken Sie\n"
				+"<Anzeigen> und schicken Sie die angezeigten Daten an die ange-\n"
				+"gebene Emailadresse"
				,"Hinweis zu AAG",MessageBoxButtons.OKCancel,MessageBoxIcon.Asterisk);
			if ( dr == System.Windows.Forms.DialogResult.OK)
			{
				aag aag = new aag(renverio,aktMonat,aktPerson);
				aag.ShowDialog();
			}
		}

		private void miOptionen_Click(object sender, System.EventArgs e)
		{
			Optionen opt = new Optionen(renverio);
			opt.ShowDialog();
		}
	}
}
