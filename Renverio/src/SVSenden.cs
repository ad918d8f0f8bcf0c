/*
 * Drives a Chrome or Edge browser through Selenium to fill forms in the SV-Meldeportal, either
 * contribution statements or notifications depending on beitrag. The constructor lists one entry
 * per element of daten. Anmelden starts the browser on first use, enters the certificate file and
 * PIN, submits, and waits for the form link. Ausfuellen then opens the form for the selected entry
 * and types its values through feld. Both buttons share the driver field, and Ausfuellen refuses
 * to run while it is null; closing the dialog quits the browser only when last is set.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using BC;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Edge;
using OpenQA.Selenium.Support.UI;
using SyroZa;

namespace Renverio
{
	/// <summary>
	/// Füllt Beitragsnachweise (Beitrag.Bdaten) oder SV-Meldungen (Sozialversicherung.Mdaten) im
	/// SV-Meldeportal aus. Der Browser (Chrome oder Edge) wird über Selenium gesteuert; die Anmeldung
	/// erfolgt mit dem ELSTER-Zertifikat (login.name: Pfad der .pfx-Datei, login.password: PIN).
	/// Gesendet wird im Portal vom Anwender selbst.
	/// Einstellungen (HKLM\Software\Microlobu): SvMeldeportal (Adresse der Anmeldeseite),
	/// WebDriverPfad (Ordner des Treibers), BrowserPfad (Programmdatei des Browsers) und
	/// BrowserArgumente (zusätzliche Startargumente, durch Leerzeichen getrennt).
	/// </summary>
	public partial class SVSenden : System.Windows.Forms.Form
	{
		/// <summary>
		/// Decides both the element type in daten (Bdaten when true, Mdaten when false) and which
		/// link and field names are used, so a mismatch fails the casts.
		/// </summary>
		private bool beitrag;
		private SyroZa.Renverio renverio;
		private BeitragSenden.LoginDaten login;
		/// <summary>
		/// Indexes match listDaten, because the constructor adds exactly one item per element in
		/// order; Ausfuellen relies on this mapping.
		/// </summary>
		private ArrayList daten;
		private Monat monat;
		private bool last;
		private bool chrome;
		/// <summary>
		/// Null until the first successful starteBrowser, then reused by later clicks on either
		/// button.
		/// </summary>
		private IWebDriver driver;

		public SVSenden(bool beitrag, SyroZa.Renverio renverio, BeitragSenden.LoginDaten login, ArrayList daten, Monat monat, bool last, bool chrome)
		{
			this.beitrag = beitrag;
			this.renverio = renverio;
			this.login = login;
			this.daten = daten;
			this.monat = monat;
			this.last = last;
			this.chrome = chrome;
			InitializeComponent();
			Text = beitrag ? "SV-Meldeportal: Beitragsnachweise " + monat.ToString() : "SV-Meldeportal: Meldungen " + monat.ToString();
			lblHinweis.Text = "1. <Anmelden> öffnet das Portal mit dem ELSTER-Zertifikat.\n2. Eintrag wählen, <Ausfüllen>.\n3. Daten im Portal prüfen und dort senden.";
			foreach (object o in daten)
			{
				if (beitrag)
				{
					Beitrag.Bdaten b = (Beitrag.Bdaten)o;
					listDaten.Items.Add(b.bn + "  " + b.von + " - " + b.bis + (b.korrektur ? "  Korrektur" : ""));
				}
				else
				{
					Sozialversicherung.Mdaten m = (Sozialversicherung.Mdaten)o;
					listDaten.Items.Add(m.nachname + "  Meldegrund " + m.meldegrund + "  ab " + m.von);
				}
			}
			// Preselects the first entry so Ausfuellen works without a click; with an empty list
			// the index stays -1 and Ausfuellen does nothing.
			if (listDaten.Items.Count > 0) listDaten.SelectedIndex = 0;
		}

		/// <summary>
		/// Evaluated on every access through Helpers.Einstellung, with the public login page as the
		/// default value.
		/// </summary>
		private static string portal
		{
			get { return Helpers.Einstellung("SvMeldeportal", "https://app.sv-meldeportal.de/de/login"); }
		}

		/// <summary>
		/// Empty settings leave the browser location unset and let the driver service use its
		/// default lookup. Arguments are split on spaces with empty entries dropped, so "--a  --b"
		/// yields two arguments.
		/// </summary>
		private IWebDriver starteBrowser()
		{
			string treiber = Helpers.Einstellung("WebDriverPfad", "");
			string browser = Helpers.Einstellung("BrowserPfad", "");
			string[] argumente = Helpers.Einstellung("BrowserArgumente", "").Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (chrome)
			{
				ChromeOptions o = new ChromeOptions();
				if (browser != "") o.BinaryLocation = browser;
				o.AddArguments(argumente);
				return new ChromeDriver(treiber != "" ? ChromeDriverService.CreateDefaultService(treiber) : ChromeDriverService.CreateDefaultService(), o);
			}
			EdgeOptions e = new EdgeOptions();
			if (browser != "") e.BinaryLocation = browser;
			e.AddArguments(argumente);
			return new EdgeDriver(treiber != "" ? EdgeDriverService.CreateDefaultService(treiber) : EdgeDriverService.CreateDefaultService(), e);
		}

		private IWebElement warte(By by)
		{
			// Retries FindElement until it succeeds or 30 seconds pass; WebDriverWait ignores
			// NotFoundException by default and throws a timeout exception, which the callers'
			// catch blocks report.
			return new WebDriverWait(driver, TimeSpan.FromSeconds(30)).Until(d => d.FindElement(by));
		}

		private void btnAnmelden_Click(object sender, System.EventArgs e)
		{
			// Checked before the browser starts, so a missing certificate never opens a window.
			if (login.name == null || !System.IO.File.Exists(login.name))
			{
				MessageBox.Show("Das ELSTER-Zertifikat \"" + login.name + "\" wurde nicht gefunden.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			try
			{
				Cursor = Cursors.WaitCursor;
				// If a login fails, driver stays set, and a second click reuses the same browser
				// window.
				if (driver == null) driver = starteBrowser();
				driver.Navigate().GoToUrl(portal);
				// Sending a path to a file input is how Selenium uploads a file. The wait covers
				// the page load after navigation.
				warte(By.CssSelector("input[type=file]")).SendKeys(login.name);
				driver.FindElement(By.CssSelector("input[type=password]")).SendKeys(login.password);
				driver.FindElement(By.CssSelector("button[type=submit], input[type=submit]")).Click();
				// The start page of the portal offers the forms after the login.
				warte(By.PartialLinkText(beitrag ? "Beitragsnachweis" : "Meldung"));
				lblHinweis.Text = "Angemeldet. Eintrag wählen und <Ausfüllen>.";
			}
			catch (Exception ex)
			{
				MessageBox.Show("Die Anmeldung im SV-Meldeportal ist fehlgeschlagen:\n\n" + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>Types wert into the field with that name, or selects it in a list.</summary>
		private void feld(string name, string wert)
		{
			// Uses only the first element with that name; a missing field is skipped silently and
			// left blank without an error.
			ReadOnlyCollection<IWebElement> f = driver.FindElements(By.Name(name));
			if (f.Count == 0) return;
			if (f[0].TagName.ToLower() == "select")
			{
				// Throws when no option has that value; the exception reaches the catch in
				// btnAusfuellen_Click.
				new SelectElement(f[0]).SelectByValue(wert);
			}
			else if (f[0].GetAttribute("type") == "checkbox")
			{
				// Clicks only when the state differs: "1" means checked, and any other value means
				// unchecked.
				if (f[0].Selected != (wert == "1")) f[0].Click();
			}
			else
			{
				// Clearing first keeps text already in the field from being appended to; null is
				// sent as an empty string.
				f[0].Clear();
				f[0].SendKeys(wert == null ? "" : wert);
			}
		}

		private static string betrag(long cent)
		{
			// Amounts are longs in cents, formatted with two decimals.
			return StrFn.CurrencyString(cent, 2, false, true);
		}

		private void beitragsnachweis(Beitrag.Bdaten b)
		{
			feld("betriebsnummer", login.number);
			feld("krankenkasse", b.bn);
			feld("zeitraumVon", b.von);
			feld("zeitraumBis", b.bis);
			feld("rechtskreis", b.west);
			feld("korrektur", b.korrektur ? "1" : "0");
			feld("bg1000", betrag(b.bg1000Ne));
			feld("bg3000", betrag(b.bg3000Ne));
			feld("bg0100", betrag(b.bg0100));
			feld("bg0300", betrag(b.bg0300));
			feld("bg0500", betrag(b.bg0500));
			feld("bg2000", betrag(b.bg2000));
			feld("bg0010", betrag(b.bg0010));
			feld("bg0020", betrag(b.bg0020));
			feld("bg0001", betrag(b.bg0001));
			feld("bg6000", betrag(b.bg6000));
			feld("bgKvZb", betrag(b.bgKvZb));
			feld("u1", betrag(b.bgU1));
			feld("u2", betrag(b.bgU2));
			feld("iu", betrag(b.bgIU));
			feld("pauschsteuer", betrag(b.st));
			feld("fKvKv", betrag(b.fKvKv));
			feld("fKvZb", betrag(b.fKvZb));
			feld("fKvPv", betrag(b.fKvPv));
			feld("erstattung", betrag(b.erst));
		}

		private void meldung(Sozialversicherung.Mdaten m)
		{
			Person p = monat.personen[m.key];
			feld("betriebsnummer", login.number);
			// The reason is padded to two digits, so 1 becomes "01".
			feld("meldegrund", m.meldegrund.ToString("00"));
			feld("versicherungsnummer", p.rvsnr);
			feld("personalnummer", p.nr);
			feld("name", p.anschrift.name1);
			feld("vorname", p.anschrift.vorname);
			feld("geburtsdatum", p.geburtstag.ToString("dd.MM.yyyy"));
			feld("strasse", p.anschrift.strasse);
			feld("plz", p.anschrift.plz);
			feld("ort", p.anschrift.ort);
			feld("krankenkasse", p.an.kkasse);
			feld("personengruppe", p.an.pgs.ToString());
			feld("beitragsgruppe", p.an.bgs);
			// Activity and the four b parts are joined without a separator into one value.
			feld("taetigkeit", p.an.taetigkeit + p.an.b1 + p.an.b2 + p.an.b3 + p.an.b4);
			feld("zeitraumVon", m.von);
			feld("zeitraumBis", m.bis);
			feld("entgelt", betrag(m.svbrutto));
			feld("uvEntgelt", betrag(m.uvbrutto));
			feld("uvStunden", m.uvstunden.ToString());
		}

		private void btnAusfuellen_Click(object sender, System.EventArgs e)
		{
			if (driver == null)
			{
				MessageBox.Show("Bitte zuerst <Anmelden>.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			// Returns quietly when nothing is selected.
			if (listDaten.SelectedIndex < 0) return;
			try
			{
				Cursor = Cursors.WaitCursor;
				// Reopens the form link on every fill, so each entry starts on a fresh form. The
				// link is looked up without waiting, so it must be on the current page.
				driver.FindElement(By.PartialLinkText(beitrag ? "Beitragsnachweis" : "Meldung")).Click();
				warte(By.Name(beitrag ? "krankenkasse" : "meldegrund"));
				// Valid because listDaten and daten share indexes.
				object o = daten[listDaten.SelectedIndex];
				if (beitrag) beitragsnachweis((Beitrag.Bdaten)o);
				else meldung((Sozialversicherung.Mdaten)o);
				lblHinweis.Text = "Ausgefüllt: " + listDaten.SelectedItem + "\nBitte alle Daten im Portal prüfen und dort senden.";
			}
			catch (Exception ex)
			{
				MessageBox.Show("Das Formular konnte nicht ausgefüllt werden:\n\n" + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private void Cancel_Click(object sender, System.EventArgs e)
		{
			// Close raises FormClosing, which decides whether the browser ends.
			Close();
		}

		/// <summary>
		/// The browser stays open for checking and sending, unless last asks to end it with the
		/// dialog.
		/// </summary>
		private void SVSenden_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Without last, the browser is left open for checking and sending, and only the
			// reference is dropped with the form.
			if (last && driver != null)
			{
				driver.Quit();
				driver = null;
			}
		}
	}
}
