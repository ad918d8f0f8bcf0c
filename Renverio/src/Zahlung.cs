/*
 * Shows a WinForms dialog that lists one payroll month's transfers as checkable entries and writes
 * the checked ones to a DTA or SEPA payment file. refresh rebuilds the list from the month's
 * persons: one net-salary entry per person with a usable salary bank, one entry per non-zero net
 * deduction slot, and health-insurance entries only while the KK box is checked. Each entry is a
 * RenverioPap.Zahlung whose fehler text collects validation problems instead of throwing.
 * Zahlungsdatei hands only checked, error-free entries to Dta.write and saves the output picked by
 * the button, while Drucken builds a fixed-width text list. The renverio data and monat given to
 * the constructor are shared by every builder.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using RenverioPap;

namespace Renverio  
{
	/// <summary>
	/// Summary description for Zahlung.
	/// </summary>
	public class Zahlung : System.Windows.Forms.Form
	{
		/// <summary>
		/// Source of all payroll data; its fst entry supplies the ordering party's name and bank
		/// for every transfer built here.
		/// </summary>
		private SyroZa.Renverio renverio;
		private SyroZa.Monat monat;
		/// <summary>
		/// When set, the constructor and Load show a missing-bank warning once and reset it to
		/// false.
		/// </summary>
		private bool keineBank=false;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.CheckedListBox list;
		private System.Windows.Forms.Button Ok;
		private System.Windows.Forms.Button Cancel;
		private System.Windows.Forms.Button Drucken;
		private System.Windows.Forms.CheckBox AN;
		private System.Windows.Forms.CheckBox KK;
		private System.Windows.Forms.CheckBox AB;
		private System.Windows.Forms.LinkLabel FilterLabel;
		private System.Windows.Forms.TextBox Filter;
		private System.Windows.Forms.Button btnSepa;

		/// <summary>
		/// Only stores the data and month here; the list itself is filled when the form's Load
		/// event calls refresh.
		/// </summary>
		public Zahlung(SyroZa.Renverio renverio, SyroZa.Monat monat)
		{		
			this.renverio=renverio;
			this.monat=monat;

			
			InitializeComponent();
			
			if (keineBank)
			{
				MessageBox.Show("AN ohne Bankverbindung unter <Personenstammdaten> <Sonstiges> befinden sich nicht in der folgenden Liste.",
					"Bankverbindungen fehlen",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				keineBank=false;
			}
		}      
		 


		
		/// <summary>
		/// Create a Zahlung for the AN
		/// </summary>
		private RenverioPap.Zahlung createZahlungPerson(SyroZa.Person person)
		{
			// Builds the net-salary transfer: the amount comes from getRueckAn, the recipient bank
			// data is normalized, IBAN and BIC are derived when missing, and every problem is
			// appended to fehler, so the entry is still listed even when invalid.
			RenverioPap.Zahlung ret= new RenverioPap.Zahlung();
			
			ret.fehler="";
			
			SyroZa.An restab=default(SyroZa.An);
			SyroZa.An anab=default(SyroZa.An);
			string rt="";
			
			// Only anab is used afterwards; its calcAuszahlung becomes the amount.
			renverio.getRueckAn(renverio, person, monat, out restab, out anab, out rt);
			
			ret.betrag=anab.calcAuszahlung;
			
			ret.label=person.ToString();
			ret.label+=" (";
			ret.label+=BC.StrFn.CurrencyString(ret.betrag);
			ret.label+=")";
			
			// Salary transfers get art 53, while deduction, fund and tax-office entries use 51.
			ret.art="53";
			
			
			ret.empfBank=new Bank();
		
			// A holder longer than 3 characters after trimming is used as is; otherwise "Name1,
			// Vorname" is built from the address, falling back to person.name when name1 is too
			// short.
			if (person.bankGehalt.holder!=null && person.bankGehalt.holder.Trim().Length>3)
			{
				ret.empfBank.holder=person.bankGehalt.holder;
			}
			else
			{
				if (person.anschrift.name1!=null && person.anschrift.name1.Trim().Length>3)
				{
					ret.empfBank.holder=person.anschrift.name1;
				}
				else
				{
					ret.empfBank.holder=person.name;
				}
				ret.empfBank.holder+=", ";
				ret.empfBank.holder+=person.anschrift.vorname;
			}
			                    

			
			// The uppercased holder also becomes the recipient name empf.
			ret.empfBank.holder=ret.empfBank.holder.ToUpper();
			ret.empf=ret.empfBank.holder;
			
			// Spaces, CR, LF, backspace and tab are stripped from account, bank code and IBAN.
			ret.empfBank.account=BC.StrFn.remove(person.bankGehalt.account," \r\n\b\t");
			
			ret.empfBank.bankcode=BC.StrFn.remove(person.bankGehalt.bankcode," \r\n\b\t");
			ret.empfBank.iban=BC.StrFn.remove(person.bankGehalt.iban," \r\n\b\t");
			
			long numblz=BC.StrFn.val(ret.empfBank.bankcode);
			long mblz=0;
			string bic="";
			
			
			// Picks the fourth digit of an eight-digit bank code, e.g. 37040044 / 10000 = 3704, %
			// 10 = 4; for codes of other lengths a different digit lands here.
			mblz=numblz/10000; // set to Millionen-Blz
			mblz=mblz%10;
			
			long numnr=BC.StrFn.val(ret.empfBank.account);

			// Postbankverbindungen haben Sonderregeln
			if (mblz==7 || numblz==76026000 || numblz==10020000)
			{
				// Only flags an error when no IBAN of at least 20 characters is stored; the
				// account is still rewritten below.
				if (ret.empfBank.iban.Length<20) 
					ret.fehler+="AN "+person.ToString()+": IBAN der Bank muss manuell eingegegen werden\n";
			}
			
			// Kontonummer umschreiben
			if (mblz==8 || mblz==4) // Commerzbank Blz vereinheitlichen
			{
				if (ret.empfBank.iban.Length<20)
				{
					if (numnr>998000000 && numnr<=999499999) // Postbank Kennziffer
					{
						ret.fehler+="AN "+person.ToString()+": IBAN der Bank muss manuell eingegegen werden\n";
					}
					
					if (ret.empfBank.account.Length<6)
					{
						ret.fehler+="AN "+person.ToString()+": Kontonummer hat ungültige Länge\n";
					}
					if (ret.empfBank.account.Length==6 || ret.empfBank.account.Length==7) // Altbankkonten
						ret.empfBank.account+="00";
				}
			}
			// Kontonummer umschreiben
			if (mblz==7 || numblz==76026000 || numblz==10020000) // Postbank Blz vereinheitlichen
			{
				if (ret.empfBank.iban.Length<20)
				{

					if (ret.empfBank.account.Length==10 && ret.empfBank.account.StartsWith("000")) // Altbankkonto
						ret.empfBank.account=ret.empfBank.account.Substring(2,8)+"00";
					else if (ret.empfBank.account.EndsWith("000")) // Altbank/Sparkonto, entferne Aufbewahrungsnr
						ret.empfBank.account=ret.empfBank.account.Substring(0,
							ret.empfBank.account.Length-1);
				
					if (ret.empfBank.account.Length>9 || ret.empfBank.account.Length<7)
					{
						ret.fehler+="AN "+person.ToString()+": Kontonummer hat ungültige Länge\n";
					}
					
				}
			}

			// Kalkuliere IBAN
			if (ret.empfBank.iban.Length<20)
			{
				RenverioPap.Dta.makeIban(BC.StrFn.val(BC.StrFn.toNum(ret.empfBank.account)),
					BC.StrFn.val(BC.StrFn.toNum(ret.empfBank.bankcode)),out ret.empfBank.iban);
			}

			// Kalkuliere Bic
			if (person.bankGehalt.bic.Length<8)
			{
				bic=getBic(ret.empfBank.bankcode);
			}
			else
			{
				bic=person.bankGehalt.bic;
			}
			ret.empfBank.bic=BC.StrFn.remove(bic," \r\n\b\t");
			
			
			ret.empfBank.institute=person.bankGehalt.institute.ToUpper();
			
			
			// Prüfe BLZ, Bankkonto etc.
			if (ret.empfBank.bankcode.Length!=8)
			{
				ret.fehler+="AN "+person.ToString()+": BLZ nicht 8 Ziffern\n";
			}
			
			if (ret.empfBank.account.Length<=2)
			{
				ret.fehler+="AN "+person.ToString()+": Bankkonto nicht vorhanden \n";
			}

			
			// Reversing, taking two characters and reversing back keeps the last two digits of the
			// year: 2024 gives "4202", "42", "24", and month 3 yields "3/24" with no zero padding.
			string strMonat=monat.jahr.ToString();
			strMonat=BC.StrFn.mirror(strMonat);
			strMonat=BC.StrFn.Left(strMonat,2);
			strMonat=BC.StrFn.mirror(strMonat);
			strMonat=monat.monat.ToString()+"/"+strMonat;

			
			// make Verwendung
			
			if (person.bankGehalt.reason==null || person.bankGehalt.reason.Trim().Length<=3)
			{
				ret.verwendung="GEHALT ";
				ret.verwendung+=strMonat;
			}	
			else
			{
				ret.verwendung=person.bankGehalt.reason.ToUpper();
				if (ret.verwendung=="LOHN")
				{
					ret.verwendung+=" ";
					ret.verwendung+=strMonat;
				}
			}
			
			// Starts with the employer's name1 and is replaced by the bank holder when that has
			// more than 5 characters.
			ret.auftr=renverio.fst.ma.name1.ToUpper();
			
			if (renverio.fst.bank.holder.Length>5) // probe next possible Auftraggeber: lobustellenbank
			{		
				ret.auftr=renverio.fst.bank.holder.ToUpper();
			}
			
			ret.auftrBank=new RenverioPap.Bank();
			ret.auftrBank.account=BC.StrFn.remove(renverio.fst.bank.account," \r\n\b\t");
			
			ret.auftrBank.bankcode=BC.StrFn.remove(renverio.fst.bank.bankcode," \r\n\b\t");
			ret.auftrBank.iban=BC.StrFn.remove(renverio.fst.bank.iban," \r\n\b\t");
			// The ordering party's BIC here always comes from the bank-code lookup, never from a
			// stored value.
			ret.auftrBank.bic=BC.StrFn.remove(getBic(renverio.fst.bank.bankcode)," \r\n\b\t");
			
			ret.auftrBank.institute=renverio.fst.bank.institute.ToUpper();
			
			return ret;
		}




		/// <summary>
		/// Create a Zahlung for the AN
		/// </summary>
		private RenverioPap.Zahlung createZahlungPersonAbzuege(SyroZa.Person person, int nettoabzug, string reason)
		{
			// Builds the transfer for net deduction slot 0 to 3 to that slot's own bank; IBAN and
			// BIC are taken as stored, not derived, and null is returned for an invalid slot or
			// bank, which refresh skips.
			RenverioPap.Zahlung ret= new RenverioPap.Zahlung();
			
			ret.fehler="";
			
			if (nettoabzug<0 || nettoabzug>3) return null;
			
			ret.betrag=person.an.nettoabzuege[nettoabzug].betrag;
			
			
			ret.label=person.ToString();
			ret.label+=" (";
			ret.label+=BC.StrFn.CurrencyString(ret.betrag);
			ret.label+=")";
			
			ret.art="51";
			
			
			ret.empfBank=new Bank();
			
			SyroZa.Bank bank=person.bankNetto[nettoabzug];
			
			// Null text fields are replaced by "" in the person's own bank object, so the Length
			// checks and ToUpper calls below cannot fail on them.
			if (bank!=null)
			{		
				if (bank.bankcode==null) bank.bankcode="";
				if (bank.account==null) bank.account="";
				if (bank.holder==null) bank.holder="";
				if (bank.institute==null) bank.institute="";
				if (bank.reason==null) bank.reason="";
			}
				
			

			// A missing bank, a bank code under 4 characters or an account under 2 characters
			// excludes the slot entirely rather than adding an error.
			if (bank==null
				|| bank.bankcode.Length<4
				|| bank.account.Length<2)
			{
				return null;
			}

			

			ret.empf=ret.empfBank.holder=bank.holder.ToUpper();
			
			ret.empfBank.account=BC.StrFn.remove(bank.account," \r\n\b\t");
			ret.empfBank.bankcode=BC.StrFn.remove(bank.bankcode," \r\n\b\t");
			ret.empfBank.iban=BC.StrFn.remove(bank.iban," \r\n\b\t");
			ret.empfBank.bic=BC.StrFn.remove(bank.bic," \r\n\b\t");

			ret.empfBank.institute=bank.institute.ToUpper();
			
			
			
			// The bank's own reason wins when longer than 3 characters; otherwise the passed
			// wage-type text, e.g. "ABSCHLAG 3/2024", is used.
			if (bank.reason.Length>3)
			{
				ret.verwendung=bank.reason.ToUpper();
			}	
			else
			{
				ret.verwendung=reason.ToUpper();
			}
			
			// The bank reason is appended to the list label even when it is empty.
			ret.label+=" "+bank.reason.ToUpper();
			
			// Prüfe BLZ, Bankkonto etc.
			if (ret.empfBank.bankcode.Length!=8)
			{
				ret.fehler+="AN "+person.ToString()+": BLZ nicht 8 Ziffern\n";
			}
			
			if (ret.empfBank.account.Length<=2)
			{
				ret.fehler+="AN "+person.ToString()+": Bankkonto nicht vorhanden \n";
			}

			
			ret.auftr=renverio.fst.ma.name1.ToUpper();
			
			if (renverio.fst.bank.holder.Length>5) // probe next possible Auftraggeber: lobustellenbank
			{		
				ret.auftr=renverio.fst.bank.holder.ToUpper();
			}
			
			ret.auftrBank=new RenverioPap.Bank();
			ret.auftrBank.account=BC.StrFn.remove(renverio.fst.bank.account," \r\n\b\t");
			
			ret.auftrBank.bankcode=BC.StrFn.remove(renverio.fst.bank.bankcode," \r\n\b\t");
			ret.auftrBank.iban=BC.StrFn.remove(renverio.fst.bank.iban," \r\n\b\t");
			// Unlike the salary transfer, the ordering party's BIC here is the stored one.
			ret.auftrBank.bic=BC.StrFn.remove(renverio.fst.bank.bic," \r\n\b\t");
			
			ret.auftrBank.institute=renverio.fst.bank.institute.ToUpper();
							
			return ret;
		}




		/// <summary>
		/// Create a Zahlung for a Krankenkasse 
		/// </summary>
		private RenverioPap.Zahlung createZahlungKkasse(string bn) 
		{ 
			// Only the label is filled: fund key, uppercased fund name and the amount from
			// Beitrag.EinzelZahlung; both bank accounts are left empty and betrag is not set.
			RenverioPap.Zahlung ret= new RenverioPap.Zahlung();
			
			string name="";
			
			name=bn+" ";
			
			string n2=renverio.kkassen[bn].adresse.name.ToUpper();
			if (n2=="BUNDESKNAPPSCHAFT") n2="BUKN";
			
			name+=n2;
			
			name+=" (";
			long netto=Beitrag.EinzelZahlung(renverio,monat,bn);
			name+=BC.StrFn.CurrencyString(netto);
			name+=")";
			
			ret.label=name;
			ret.art="51";
			
			ret.empfBank=new Bank();
			ret.empfBank.account="";

			ret.auftrBank=new RenverioPap.Bank();
			ret.auftrBank.account="";
			
			return ret;
			
		} 

		/// <summary>
		/// Create a Zahlung for the Finanzamt 
		/// </summary>
		private RenverioPap.Zahlung createZahlungFinanzamt() 
		{ 
			// Sums wage tax, solidarity surcharge and church tax for three religion values from
			// LstaElster.Berechnen, used only in the label; both bank accounts stay empty.
			RenverioPap.Zahlung ret= new RenverioPap.Zahlung();
			
			string name;
			
			SyroZa.An summen=SyroZa.LstaElster.Berechnen(renverio,monat);
			
			long netto=summen.lst_gesamt+summen.solz_gesamt+
                       summen.kist_speziell(SyroZa.An.Religion.ev)+
                       summen.kist_speziell(SyroZa.An.Religion.Kath)+
                       summen.kist_speziell(SyroZa.An.Religion.rk); 

			name="FINANZAMT (";
			name+=BC.StrFn.CurrencyString(netto);
			name+=")";
			
			ret.label=name;
			ret.art="51";
			
			ret.empfBank=new Bank();
			ret.empfBank.account="";
			
			ret.auftrBank=new RenverioPap.Bank();
			ret.auftrBank.account="";
			
			return ret;
			
		} 






		private void Zahlung_Load(object sender, System.EventArgs e)
		{
			// Changing a box can fire its CheckedChanged handler, which already rebuilds the list;
			// the explicit refresh below covers the case where nothing changed.
			AN.Checked=true;
			KK.Checked=false;
			AB.Checked=true;

			refresh();

			if (keineBank)
			{
				MessageBox.Show("AN ohne Bankverbindung unter <Personenstammdaten> <Sonstiges> befinden sich nicht in der folgenden Liste.",
					"Bankverbindungen fehlen",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				keineBank=false;
			}
		}
		
		private void refresh()
		{
			// The list is always rebuilt from scratch, so previous check marks are lost on every
			// box change.
			list.Items.Clear();
			
			
			// AN
			foreach(string id in monat.personen.Keys)
			{
				if (AN.Checked)
				{
					SyroZa.Person person =monat.personen[(string)id];
					
					// A salary entry needs an account of at least 3 and a bank code of at least 6
					// characters and a positive payout.
					if (person.bankGehalt.account!=null
						&& person.bankGehalt.bankcode!=null
						&& person.bankGehalt!=null
                        && person.bankGehalt.account.Length >= 3
						&& person.bankGehalt.bankcode.Length >= 6
						&& person.an.calcAuszahlung>0)
					{
						// default: active
						if (person.bankGehalt.active)
						{
							// The bank's active flag decides whether the entry starts checked.
							list.Items.Add(createZahlungPerson(monat.personen[id]),true);
						}
						else
						{
							list.Items.Add(createZahlungPerson(monat.personen[id]),false);
						}
					}
				}
			}

			
			// Abzüge
			RenverioPap.Zahlung zh=new RenverioPap.Zahlung();
			foreach(string id in monat.personen.Keys)
			{
				if (AB.Checked) 
				{
					SyroZa.Person person =monat.personen[(string)id];
					
					// Deductions are only offered for persons with a positive payout, and only for
					// slots 0 to 3 with a non-zero amount.
					if (person.an.calcAuszahlung>0)
					{
						string bez="";
						for (int i=0;i<4;i++)
						{
							if (person.an.nettoabzuege[i].betrag!=0)
							{
								bez=renverio.lohnarten[person.an.nettoabzuege[i].lohnart].ToString();

								// The filter applies only to text longer than 4 characters:
								// "!Abschlag" skips deductions named Abschlag, plain "Abschlag"
								// keeps only those.
								if (Filter.Text.Length>4 && Filter.Text.StartsWith("!"))
								{
									if (bez==Filter.Text.Replace("!","")) continue;
								}
								else if (Filter.Text.Length>4 && !Filter.Text.StartsWith("!"))
								{
									if (bez!=Filter.Text) continue;
								}
								
								

								// Deduction texts carry the full year, e.g. "3/2024", unlike the
								// two-digit year in salary texts.
								bez+=" "+monat.monat.ToString()+"/"+monat.jahr.ToString();

								// The first result only decides whether and how to add; each Add
								// call builds a fresh entry.
								zh=createZahlungPersonAbzuege(monat.personen[id],i,bez);

								if (zh!=null)
								{
									// Recipient names under 4 characters go in unchecked, and the
									// slot's active flag is cleared on the person.
									if (zh.empf.Length<4)
									{
										list.Items.Add(createZahlungPersonAbzuege(monat.personen[id],i,bez),false);
										person.bankNetto[i].active=false;
									}
									else
									{
										list.Items.Add(createZahlungPersonAbzuege(monat.personen[id],i,bez),true);
									}
								}
							}
						}
					}
				}
			}
			
			// KK

			ArrayList kks;
			// Fund entries are added only while KK is checked, which Load turns off.
			kks=renverio.kkassen.UsedKeys(monat);
			
			foreach(string bn in kks)
			{
				if (KK.Checked && kks.Contains(bn))
					{
						list.Items.Add(createZahlungKkasse(bn),true);
					}
			}
		}






		/// <summary>
		/// Do Sepa or DTA
		/// </summary>
		private void Zahlungsdatei(bool sepa)
		{
			// Checks the employer bank, splits the checked entries into error-free ones and error
			// text, generates both DTA and SEPA output in a single Dta.write call, and saves the
			// one the sepa flag selects.
			string file;
			
            string dtaus="";
            string sepaDatei="";
            ArrayList notSepaPayments=new ArrayList();
        
			string text="";
			string textSepa="";
			
            bool testSuite=false;
			
			string auftraggeberOrt=renverio.fst.ma.ort;
			
			
			// The employer needs an account of at least 3 and a bank code of at least 8
			// characters, or nothing is generated.
			if (renverio.fst.bank.account==null
				|| renverio.fst.bank.bankcode==null
				|| renverio.fst.bank.account.Length<3
				|| renverio.fst.bank.bankcode.Length<8 )
			{
				MessageBox.Show("Betriebliche Bankverbindung im Dialog <Stammdaten> <Mandant> fehlt.",
					"Bankverbindung fehlt",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				
				return;
			}
			
			string good="";
			
			// Only checked entries with an empty fehler are passed on; the error texts of all
			// others are collected in good.
			foreach(RenverioPap.Zahlung z in list.CheckedItems)
			{
				if (z.fehler==null || z.fehler=="")
					notSepaPayments.Add(z);
				else
					good+=z.fehler;
			}
			
			
			if (good!="")
			{
				DialogResult dr=MessageBox.Show("Bei folgenden Zahlungen sind Fehler aufgetreten:\n\n "
					+good
					+"\n\n  <Abbrechen>: Abbruch und Anzeige im Editor\n  <OK>         : Erstellung DTA-Datei ohne fehlerhafte Datensätze :\n\n",
					"Fehler bei einigen Zahlungen",
					MessageBoxButtons.OKCancel,
					MessageBoxIcon.Exclamation);

				// Cancel writes the collected errors to a text file and opens it without creating
				// a payment file.
				if (dr!=DialogResult.OK)
				{
					file=SyroZa.Rtf.writeExt(good,"txt");
					
					SyroZa.Rtf.open(file);
					
					return;
				}
			}

			
			try
			{
				int isolok=0;
				
				// Both outputs and their report texts are filled here; an exception aborts before
				// any file dialog opens.
				Dta.write(ref dtaus, ref sepaDatei, notSepaPayments, ref text,
				          ref textSepa, testSuite, auftraggeberOrt,isolok);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, "Fehler bei Erzeugung der DTA-Datei aufgetreten",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					
				return;
			}


			// When the save dialog is cancelled nothing is written, but the error text is still
			// shown below.
			file=fileSelect(sepa);
			
			if (file!=null)
			{
				if(!sepa)
					SyroZa.Rtf.write(dtaus,file);
				else
					SyroZa.Rtf.write(sepaDatei,file);

				string txt;
				
				if (sepa)
					txt=textSepa;
				else
					txt=text;

				SyroZa.Rtf.open(SyroZa.Rtf.writeExt(txt,"txt"));
			}

			
			// After a successful run the error text is opened again as a separate text file.
			if (good.Length>3)
			{
				file=SyroZa.Rtf.writeExt(good,"txt");
				
				SyroZa.Rtf.open(file);
			}
		}
		private void btnSepa_Click(object sender, System.EventArgs e)
		{
			Zahlungsdatei(true);
		}
		private void Ok_Click(object sender, System.EventArgs e)
		{
			Zahlungsdatei(false);
		} 		
		

		
		/// <summary>
		/// Open SaveFileDialog to capture file path
		/// </summary>
		private string fileSelect(bool sepa)
		{
			// Defaults to DTAUS or SEPA.XML in the user's documents folder and returns null on
			// cancel; a new file name is allowed because CheckFileExists is off.
			SaveFileDialog parent=new SaveFileDialog();
			
			if (!sepa)
				parent.FileName="DTAUS";
			else
				parent.FileName="SEPA.XML";
			
			parent.CheckFileExists=false;
			parent.CheckPathExists=true;
			parent.FilterIndex = 1;
            parent.InitialDirectory =Environment.GetFolderPath(Environment.SpecialFolder.Personal);

			
			if (parent.ShowDialog()==DialogResult.OK) 
			{
				return parent.FileName;
			}
			else 
			{
				return null;

			}

		}

		
		private void Drucken_Click(object sender, System.EventArgs e)
		{
			
			string t;
			
			zahlungsliste(renverio,monat,out t);
			
			SyroZa.Rtf.open(SyroZa.Rtf.writeExt(t,"txt"));
		}

		    
		/// <summary>
		/// Builds the fixed-width text report: checked error-free entries with their sum, checked
		/// faulty entries with the running total, then unchecked entries under "Keine Überweisung"
		/// with the grand total.
		/// </summary>
		private void zahlungsliste(SyroZa.Renverio renverio, SyroZa.Monat monat, out string text)
		{
			text="";

			// Prepending "00" and keeping the last two characters pads the month: 3 becomes "003",
			// then "03".
			string mon="00";
			mon+=monat.monat;
			mon=BC.StrFn.RightAligned(mon,2);
			

			string sp="     ";

			text+="\r\n";
			text+="\r\n";
			// The day is always 30, whatever the month.
			text+=sp+"Zahlungsliste 30."+mon+"."+monat.jahr.ToString()+" ";
			
			string ap=renverio.fst.listname;

			if (ap!=null && ap.Length>1)
			{
				ap=renverio.fst.listname;
			}
			else
			{
				ap=renverio.fst.ma.name1;
			}

			BC.StrFn.RightAligned(ap,20);
			
			text+=ap+"\r\n";

			text+=sp+"----------------------------------------------------------------------------------\r\n";
			
			string bzerr="";
			
			bzerr+=sp+"Fehler\r\n";
			bzerr+=sp+"----------------------------------------------------------------------------------\r\n";

			long geht=0;
			long bad=0;
			
			string se;
			
			bool anyBad=false;
			
			// Each row is holder padded to 20, then account right-aligned to 13, bank code to 10,
			// IBAN to 24 and the amount.
			foreach(RenverioPap.Zahlung z in list.CheckedItems) // gehen 
			{
				bool fehler=false;
				se="";
				// Error text longer than 2 characters moves the row into the faulty section.
				if (z.fehler!=null && z.fehler.Length>2)
					fehler=true;
				
				se+=sp; // leer links
				
				ap=z.empfBank.holder;
				ap+="                             ";    
				se+=BC.StrFn.Left(ap,20); // names und BezKrankenkasse
				
				ap="              "+z.empfBank.account;
				se+=BC.StrFn.RightAligned(ap,13); // Konto
				
				ap="            ";
				ap+=z.empfBank.bankcode;
				se+=BC.StrFn.RightAligned(ap,10); // BLZ
				
				ap="            ";
				ap+=z.empfBank.iban;
				se+=BC.StrFn.RightAligned(ap,24); // IBAN

				se+=zzahl(z.betrag); // Betrag AN
				se+="\r\n";
				
				if (!fehler)
				{
					text+=se;
					geht+=z.betrag;
				}
				else
				{
					bzerr+=se;
					bad+=z.betrag;

					anyBad=true;

				}
				
			}
			
			// Summe Gehalt
			text+=sp+"----------------------------------------------------------------------------------\r\n";
			text+=sp;
			ap=BC.StrFn.Left("                                                     ",43);
			ap+=BC.StrFn.Left("                        ",24);
			text+=ap;
			text+=zzahl(geht)+"\r\n";
			
			if (anyBad)
			{
				text+="\r\n";
				
				bzerr+=sp+"----------------------------------------------------------------------------------\r\n";
				bzerr+=sp;
				ap=BC.StrFn.Left("                                                          ",43);
				bzerr+=ap;
				bzerr+=zzahl(geht+bad)+"\r\n"; // Summe ist Summer aus geht und bad, da geht selbst nur die OK-Zahlungen
			
				text+=bzerr;
			}



			// keine Überweisung
			
			bzerr=sp+"Keine Überweisung\r\n";
			bzerr+=sp+"----------------------------------------------------------------------------------\r\n";

			long ueber=0;
			bool anyU=false;

			// Walks all items and reports those not checked, since CheckedItems holds only the
			// checked ones.
			foreach( object o in list.Items)
			{
				if (!list.CheckedItems.Contains(o))
				{
					RenverioPap.Zahlung z=(RenverioPap.Zahlung)o;
					
					se="";
					se+=sp; // leer links
					
					ap=z.empfBank.holder;
					ap+="                             ";    
					se+=BC.StrFn.Left(ap,20); // names und BezKrankenkasse
					
					ap="              "+z.empfBank.account;
					se+=BC.StrFn.RightAligned(ap,13); // Konto
					
					ap="            ";
					ap+=z.empfBank.bankcode;
					se+=BC.StrFn.RightAligned(ap,10); // BLZ
					
					ap="            ";
					ap+=z.empfBank.iban;
					se+=BC.StrFn.RightAligned(ap,24); // IBAN

					se+=zzahl(z.betrag); // Betrag AN
					se+="\r\n";
					
					bzerr+=se;
					ueber+=z.betrag;

					anyU=true;
				}
				
			}
			if (anyU)
			{				
				bzerr+=sp+"----------------------------------------------------------------------------------\r\n";
				bzerr+=sp;
				ap=BC.StrFn.Left("                                                          ",43);
				ap+=BC.StrFn.Left("                        ",24);
				bzerr+=ap;
				// The grand total adds error-free, faulty and unchecked amounts.
				bzerr+=zzahl(geht+bad+ueber)+"\r\n"; // Summe ist Summer aus geht und bad, da geht selbst nur die OK-Zahlungen
			
				text+=bzerr;
			}

		}  



		/// <summary>
		/// Print Amount or '0,00'
		/// </summary>
		private string zzahl(long betrag)
		{
			// When tzahl returns an empty or blank string, a fixed "0,00" right-aligned after ten
			// spaces is used instead.
			string ret=Gehalt.tzahl(betrag);
			
			if (ret.Trim().Length==0)
				return "          0,00";
			else
				return ret;
		}
						
				        
		private void AN_CheckedChanged(object sender, System.EventArgs e)
		{
			refresh();
		}

		private void KK_CheckedChanged(object sender, System.EventArgs e)
		{
			refresh();
		}

		/// <summary>
		/// Wired to the AB (Abzüge) box in InitializeComponent.
		/// </summary>
		private void FA_CheckedChanged(object sender, System.EventArgs e)
		{
			refresh();
		}



		private void FilterLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			MessageBox.Show("Zahlungsfilter durch Eintrag der Bezeichnung\n"
				+"des Nettoabzugs, Beispiel:\n\n  Filtertext: Abschlag - Nur Abschlagszahlungen\n"
				+"  Filtertext: !Abschlag - Alle außer Abschlagszahlungen\n"	
				,"Filter für Nettoabzüge",MessageBoxButtons.OK, MessageBoxIcon.Exclamation); 
			
		}




		/// <summary>
		/// Abstriff aus Bic-Datei!
		/// </summary>
		public static string getBic(string blz)
		{
			// Used both for recipient BICs that are missing and for the ordering party's salary
			// BIC.
			return RenverioPap.BankStammdaten.getBicFromBlz(blz);
		}



		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// KK is created hidden and disabled, and the DTA button is the AcceptButton, so Enter
		/// starts DTA generation; CheckOnClick toggles entries with a single click.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Zahlung));
			this.list = new System.Windows.Forms.CheckedListBox();
			this.Ok = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.Drucken = new System.Windows.Forms.Button();
			this.AN = new System.Windows.Forms.CheckBox();
			this.KK = new System.Windows.Forms.CheckBox();
			this.AB = new System.Windows.Forms.CheckBox();
			this.FilterLabel = new System.Windows.Forms.LinkLabel();
			this.Filter = new System.Windows.Forms.TextBox();
			this.btnSepa = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// list
			// 
			this.list.CheckOnClick = true;
			this.list.FormattingEnabled = true;
			this.list.Location = new System.Drawing.Point(12, 12);
			this.list.Name = "list";
			this.list.Size = new System.Drawing.Size(322, 244);
			this.list.TabIndex = 0;
			// 
			// Ok
			// 
			this.Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Ok.Location = new System.Drawing.Point(351, 202);
			this.Ok.Name = "Ok";
			this.Ok.Size = new System.Drawing.Size(75, 23);
			this.Ok.TabIndex = 7;
			this.Ok.Text = "&DTA";
			this.Ok.UseVisualStyleBackColor = true;
			this.Ok.Click += new System.EventHandler(this.Ok_Click);
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(351, 231);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(75, 23);
			this.Cancel.TabIndex = 8;
			this.Cancel.Text = "&Abbrechen";
			this.Cancel.UseVisualStyleBackColor = true;
			// 
			// Drucken
			// 
			this.Drucken.Location = new System.Drawing.Point(351, 144);
			this.Drucken.Name = "Drucken";
			this.Drucken.Size = new System.Drawing.Size(75, 23);
			this.Drucken.TabIndex = 5;
			this.Drucken.Text = "Drucken";
			this.Drucken.UseVisualStyleBackColor = true;
			this.Drucken.Click += new System.EventHandler(this.Drucken_Click);
			// 
			// AN
			// 
			this.AN.AutoSize = true;
			this.AN.Location = new System.Drawing.Point(351, 12);
			this.AN.Name = "AN";
			this.AN.Size = new System.Drawing.Size(66, 17);
			this.AN.TabIndex = 1;
			this.AN.Text = "Gehälter";
			this.AN.UseVisualStyleBackColor = true;
			this.AN.CheckedChanged += new System.EventHandler(this.AN_CheckedChanged);
			// 
			// KK
			// 
			this.KK.AutoSize = true;
			this.KK.Enabled = false;
			this.KK.Location = new System.Drawing.Point(351, 77);
			this.KK.Name = "KK";
			this.KK.Size = new System.Drawing.Size(40, 17);
			this.KK.TabIndex = 4;
			this.KK.Text = "KK";
			this.KK.UseVisualStyleBackColor = true;
			this.KK.Visible = false;
			this.KK.CheckedChanged += new System.EventHandler(this.KK_CheckedChanged);
			// 
			// AB
			// 
			this.AB.AutoSize = true;
			this.AB.Location = new System.Drawing.Point(351, 33);
			this.AB.Name = "AB";
			this.AB.Size = new System.Drawing.Size(62, 17);
			this.AB.TabIndex = 2;
			this.AB.Text = "Abzüge";
			this.AB.UseVisualStyleBackColor = true;
			this.AB.CheckedChanged += new System.EventHandler(this.FA_CheckedChanged);
			// 
			// FilterLabel
			// 
			this.FilterLabel.AutoSize = true;
			this.FilterLabel.Location = new System.Drawing.Point(369, 54);
			this.FilterLabel.Name = "FilterLabel";
			this.FilterLabel.Size = new System.Drawing.Size(29, 13);
			this.FilterLabel.TabIndex = 10;
			this.FilterLabel.TabStop = true;
			this.FilterLabel.Text = "Filter";
			this.FilterLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.FilterLabel_LinkClicked);
			// 
			// Filter
			// 
			this.Filter.Location = new System.Drawing.Point(404, 49);
			this.Filter.Name = "Filter";
			this.Filter.Size = new System.Drawing.Size(70, 20);
			this.Filter.TabIndex = 3;
			// 
			// btnSepa
			// 
			this.btnSepa.Location = new System.Drawing.Point(351, 173);
			this.btnSepa.Name = "btnSepa";
			this.btnSepa.Size = new System.Drawing.Size(75, 23);
			this.btnSepa.TabIndex = 6;
			this.btnSepa.Text = "&SEPA";
			this.btnSepa.UseVisualStyleBackColor = true;
			this.btnSepa.Click += new System.EventHandler(this.btnSepa_Click);
			// 
			// Zahlung
			// 
			this.AcceptButton = this.Ok;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(480, 273);
			this.Controls.Add(this.btnSepa);
			this.Controls.Add(this.Filter);
			this.Controls.Add(this.FilterLabel);
			this.Controls.Add(this.AB);
			this.Controls.Add(this.KK);
			this.Controls.Add(this.AN);
			this.Controls.Add(this.Drucken);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.Ok);
			this.Controls.Add(this.list);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Zahlung";
			this.ShowInTaskbar = false;
			this.Text = "Zahlung";
			this.Load += new System.EventHandler(this.Zahlung_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
