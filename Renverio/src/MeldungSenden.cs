using System;
using System.Collections;
using System.Windows.Forms;
using SyroZa;
using PageIdentifier = Renverio.BeitragSenden.PageIdentifier;

namespace Renverio
{
	/// <summary>
	/// Füllt SV-Meldungen (Sozialversicherung.Mdaten) im Portal SV.net aus, so wie BeitragSenden die
	/// Beitragsnachweise: eingebetteter Browser, Erkennung der Seiten mit BeitragSenden.IdentifyPage,
	/// Anmeldung und Eingaben per Tastatur (KeySender). Der Anwender prüft und sendet selbst.
	/// uvMeldung öffnet nur den UV-Lohnnachweis, den der Anwender ausfüllt.
	/// </summary>
	public partial class MeldungSenden : System.Windows.Forms.Form
	{
		/// <summary>Position of the two portal forms in the form overview.</summary>
		private const int posSvMeldung = 1;
		private const int posUvLohnnachweis = 3;

		private SyroZa.Renverio renverio;
		private BeitragSenden.LoginDaten login;
		private ArrayList daten = new ArrayList();
		private Monat monat;
		private bool newITSGpage;
		private bool svNetPremium;
		private bool uvMeldung;
		private MessageFilter msgFilter;
		private PageIdentifier oldPage = PageIdentifier.Unknown;
		private int samePageLoadingCounter = 0;
		private bool bAllowLogin = true;
		private bool geladen = false;

		public MeldungSenden(SyroZa.Renverio renverio, BeitragSenden.LoginDaten login, ArrayList z102, ArrayList z103, ArrayList z104, Monat monat, bool newITSGpage, bool svNetPremium, bool uvMeldung)
		{
			this.renverio = renverio;
			this.login = login;
			this.monat = monat;
			this.newITSGpage = newITSGpage;
			this.svNetPremium = svNetPremium;
			this.uvMeldung = uvMeldung;
			daten.AddRange(z102);
			daten.AddRange(z103);
			daten.AddRange(z104);
			InitializeComponent();
			msgFilter = new MessageFilter();
			Text = (uvMeldung ? "UV-Meldung " : "SV-Meldungen ") + monat.ToString();
			if (uvMeldung)
				meldungen.Items.Add("UV-Lohnnachweis " + renverio.fst.uvMitglied);
			foreach (Sozialversicherung.Mdaten m in daten)
				meldungen.Items.Add(m.nachname + "  Meldegrund " + m.meldegrund);
			if (meldungen.Items.Count > 0) meldungen.SelectedIndex = 0;
		}

		/// <summary>The portal page of the selected notification.</summary>
		private PageIdentifier ziel
		{
			get
			{
				if (uvMeldung || meldungen.SelectedIndex < 0) return PageIdentifier.UVpage;
				return BeitragSenden.GrundToPageIdentifier((int)((Sozialversicherung.Mdaten)daten[meldungen.SelectedIndex]).meldegrund, false);
			}
		}

		private void MeldungSenden_Load(object sender, EventArgs e)
		{
			if (meldungen.Items.Count == 0)
			{
				MessageBox.Show("Es sind keine Meldungen zu senden.", Text);
				Close();
				return;
			}
			if (newITSGpage)
			{
				WindowState = FormWindowState.Maximized;
				browser.ProgressChanged += new WebBrowserProgressChangedEventHandler(browser_ProgressChanged);
				browser.Navigate(BeitragSenden.loginurlsvstandard);
				timPageIdentifier.Enabled = true;
			}
			else
			{
				browser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(fillForm);
				browser.Navigate(BeitragSenden.loginurl);
			}
			geladen = true;
		}

		private void MeldungSenden_FormClosing(object sender, FormClosingEventArgs e)
		{
			timPageIdentifier.Enabled = false;
			browser.Dispose();
		}

		private void HinweisWarten(bool show)
		{
			lblHinweis.Text = show ? "BITTE WARTEN" : "Bitte überprüfen Sie alle Daten auf Richtigkeit und senden Sie selbst.";
		}

		private void anmelden()
		{
			bAllowLogin = false;
			HinweisWarten(true);
			KeySender.Send("{TAB}+{TAB}", false);
			KeySender.Send(login.number);
			KeySender.Send(login.name);
			KeySender.Send(login.password);
			KeySender.Send("{ENTER}");
		}

		private static void tabs(int n)
		{
			for (int i = 0; i < n; i++) KeySender.Send("{TAB}", false);
			KeySender.Send("{ENTER}", false);
		}

		/// <summary>
		/// Page state machine of the newer portal: login, form overview, SV or UV overview, the
		/// category of the reason, the form of the reason; each page is acted on once on arrival.
		/// </summary>
		private void browser_ProgressChanged(object sender, WebBrowserProgressChangedEventArgs e)
		{
			if (browser.Document == null || !(e.CurrentProgress == 0 && e.CurrentProgress == e.MaximumProgress)) return;
			PageIdentifier p = BeitragSenden.IdentifyPage(browser.Document);
			samePageLoadingCounter = p == oldPage ? samePageLoadingCounter + 1 : 0;
			PageIdentifier z = ziel;
			PageIdentifier parent = BeitragSenden.GetSVParent(z);
			if (p == PageIdentifier.Login && bAllowLogin) anmelden();
			else if (p != oldPage)
			{
				if (p == PageIdentifier.Overview) { bAllowLogin = true; tabs(2); }
				else if (p == PageIdentifier.FormulareOverview) tabs(1 + (uvMeldung ? posUvLohnnachweis : posSvMeldung));
				else if (p == PageIdentifier.SVOverview) tabs(BeitragSenden.GetSVParentIdx(parent));
				else if (p == PageIdentifier.UVOverview) tabs(1);
				else if (p == parent) tabs(BeitragSenden.GetMeldeIdx(z));
				else if (p == PageIdentifier.TimeOut) { bAllowLogin = true; browser.Navigate(BeitragSenden.loginurlsvstandard); }
			}
			else if (p == z && samePageLoadingCounter == 1)
			{
				timPageIdentifier.Enabled = false;
				ausfuellen();
				HinweisWarten(false);
			}
			oldPage = p;
		}

		private void timPageIdentifier_Tick(object sender, EventArgs e)
		{
			timPageIdentifier.Enabled = false;
			try
			{
				if (browser != null && !browser.IsDisposed && browser.Document != null && browser.ReadyState == WebBrowserReadyState.Complete)
				{
					if (BeitragSenden.IdentifyPage(browser.Document) == PageIdentifier.SeiteVerlassen) KeySender.Send("{ENTER}", false);
					else browser_ProgressChanged(sender, new WebBrowserProgressChangedEventArgs(0, 0));
				}
			}
			catch
			{
			}
			// Stays off once the form of the notification is filled, until a restart.
			if (oldPage != ziel || samePageLoadingCounter < 1) timPageIdentifier.Enabled = true;
		}

		/// <summary>Older portal: log in, open the form of the reason by address, fill it.</summary>
		private void fillForm(object o, WebBrowserDocumentCompletedEventArgs e)
		{
			try
			{
				PageIdentifier p = BeitragSenden.IdentifyPage(browser.Document);
				if (p == PageIdentifier.Login) anmelden();
				else if (!browser.Url.ToString().StartsWith(BeitragSenden.meldungurl))
					browser.Navigate(BeitragSenden.meldungurl + (uvMeldung ? "uv" : ((Sozialversicherung.Mdaten)daten[meldungen.SelectedIndex]).meldegrund.ToString("00")));
				else
				{
					ausfuellen();
					HinweisWarten(false);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Types the notification into the open form, one call per field in the form's tab order; an
		/// empty text skips a field. The UV form is left to the user.
		/// </summary>
		private void ausfuellen()
		{
			if (uvMeldung || meldungen.SelectedIndex < 0) return;
			Sozialversicherung.Mdaten m = (Sozialversicherung.Mdaten)daten[meldungen.SelectedIndex];
			Person p = monat.personen[m.key];
			try
			{
				Application.AddMessageFilter(msgFilter);
				meldungen.Enabled = false;
				KeySender.SendWithFilter("{TAB}+{TAB}", msgFilter, false);
				// The premium portal has the employer number as first field.
				if (svNetPremium) KeySender.SendWithFilter(login.number, msgFilter, true);
				KeySender.SendWithFilter(p.rvsnr, msgFilter, true);
				KeySender.SendWithFilter(p.nr, msgFilter, true);
				KeySender.SendWithFilter(p.anschrift.name1, msgFilter, true);
				KeySender.SendWithFilter(p.anschrift.vorname, msgFilter, true);
				KeySender.SendWithFilter(p.geburtstag.ToString("dd.MM.yyyy"), msgFilter, true);
				KeySender.SendWithFilter(p.anschrift.strasse, msgFilter, true);
				KeySender.SendWithFilter(p.anschrift.plz, msgFilter, true);
				KeySender.SendWithFilter(p.anschrift.ort, msgFilter, true);
				KeySender.SendWithFilter(p.an.kkasse, msgFilter, true);
				KeySender.SendWithFilter(p.an.pgs.ToString(), msgFilter, true);
				KeySender.SendWithFilter(p.an.bgs, msgFilter, true);
				KeySender.SendWithFilter(p.an.taetigkeit + p.an.b1 + p.an.b2 + p.an.b3 + p.an.b4, msgFilter, true);
				KeySender.SendWithFilter(m.von, msgFilter, true);
				KeySender.SendWithFilter(m.bis, msgFilter, true);
				KeySender.SendWithFilter(BC.StrFn.CurrencyString(m.svbrutto, 2, false, false), msgFilter, false);
			}
			finally
			{
				Application.RemoveMessageFilter(msgFilter);
				meldungen.Enabled = true;
			}
		}

		private void neuStarten()
		{
			oldPage = PageIdentifier.Unknown;
			samePageLoadingCounter = 0;
			bAllowLogin = true;
			browser.Navigate(newITSGpage ? BeitragSenden.loginurlsvstandard : BeitragSenden.loginurl);
			if (newITSGpage) timPageIdentifier.Enabled = true;
		}

		private void meldungen_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (geladen) neuStarten();
		}

		private void btnRestart_Click(object sender, EventArgs e)
		{
			neuStarten();
		}
	}
}
