/*
 * Shows a dialog listing the transfer tickets sent in the last 31 days and evaluates the
 * acceptance protocol of the chosen ticket. The constructor stores the shared renverio, month and
 * person objects and converts the tax number into ELSTER format for the query requests. OK or a
 * double-click fetches the protocol over one of three routes, chosen by the ticket's private key,
 * unless a usable protocol is already stored. A non-pending reply is written into the ticket,
 * decrypted if needed, parsed as XML and reported: as a printable RTF, as an error list, or as a
 * correction hint that leaves a KM identifier in renverio.kmIdLStb. The Abruf buttons send
 * Datenabholung queries and fetches through LStbKommunikationV11, and the Storno link collects KM
 * identifiers for the storno dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SyroZa;
using BC;

namespace Renverio
{
	/// <summary>
	/// Dialog listing transfer tickets from the last 31 days; fetches, decrypts and evaluates the
	/// acceptance protocol of the selected ticket and offers cancellation and pending-response
	/// queries.
	/// </summary>
	public class LstbProtokoll : Form
	{
		/// <summary>
		/// Shared program object: the dialog reads tickets, tax-office data and the program path
		/// from it, and writes kmIdLStb.
		/// </summary>
		private SyroZa.Renverio renverio;
		/// <summary>
		/// Only its year (jahr) is used here; it is the year sent with ERiC requests and it picks
		/// the print layout. It is also passed on to the send and storno dialogs.
		/// </summary>
		private Monat aktMonat;
		/// <summary>
		/// Only passed on to the Lstb and LstbStorno dialogs.
		/// </summary>
		private Person aktPerson;
		/// <summary>
		/// Set once in the constructor, either to the converted tax number or to "[unbekannt]". It
		/// is the agstnr of every Abruf request.
		/// </summary>
		private string elsterstnr;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button Ok;
		private System.Windows.Forms.Button Cancel;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Holds the Ticket objects themselves, not strings, so the handlers cast SelectedItem back
		/// to Ticket; each entry is displayed through its string form because no DisplayMember is
		/// set.
		/// </summary>
		private System.Windows.Forms.ListBox tickets;
		private System.Windows.Forms.Button Versand;
		private System.Windows.Forms.Button hilfe;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabVersand;
		private System.Windows.Forms.TabPage tabAbruf;
		private System.Windows.Forms.LinkLabel linkAuswahl;
		private System.Windows.Forms.Button btnAktuelle;
		private System.Windows.Forms.Button btnArchiv;
		private System.Windows.Forms.Button btnAbholung;
		/// <summary>
		/// Filled with return-code strings from an Anfrage reply; the selected entry becomes the id
		/// of an Abholung request.
		/// </summary>
		private System.Windows.Forms.ListBox listBox2;
		private System.Windows.Forms.Button btnBestaetigung;
		private System.Windows.Forms.Button btnNeuAbrufen;
		private System.Windows.Forms.CheckBox chkEricServer;
		private System.Windows.Forms.LinkLabel lblStorno;

		/// <summary>
		/// Stores the three shared objects, then builds the controls, then derives elsterstnr. A
		/// failed conversion does not stop the dialog; it shows a hint and keeps the placeholder.
		/// </summary>
		public LstbProtokoll(SyroZa.Renverio renverio, Monat aktMonat, Person aktPerson)
		{
			this.renverio = renverio;
			this.aktMonat = aktMonat;
			this.aktPerson = aktPerson;

			InitializeComponent();

			// ggf. elsterkonvertierte stnr
			elsterstnr = renverio.fst.stnr;
			// elsterstnr is passed by ref, so the call can overwrite the plain tax number. The tax
			// office number goes along, plus the postal code only when a tax office object is set;
			// otherwise an empty string is passed.
			try { new Finanzaemter().getElsterFinanzamtdaten(ref elsterstnr, renverio.fst.fanr, renverio.fst.fa == null ? "" : renverio.fst.fa.plz);}
			catch { elsterstnr = "[unbekannt]"; MessageBox.Show("Die Steuernummer kann nicht in das Elster-Format übertragen werden. Tragen Sie Ihre Steuernummer in die Mandantenstammdaten so ein, wie sie Ihnen vom Finanzamt mitgeteilt wurde, und überprüfen Sie die Finanzamtdaten im Dialog \"Lohnsteueranmeldung\"."); } // fangen die Exceptions des komplizierten Codes ab
		}

		/// <summary>
		/// Fills the ticket list once, when the form is loading.
		/// </summary>
		private void LstbProtokoll_Load(object sender, EventArgs e)
		{
			refreshList();
		}

		/// <summary>
		/// Rebuilds the list from renverio.lstb.tickets in their stored order; clearing the items
		/// also drops the current selection.
		/// </summary>
		private void refreshList()
		{
			tickets.Items.Clear();
			for (int i = 0; i < renverio.lstb.tickets.Count; i++)
			{
				SyroZa.Lstb.Ticket ticket = (SyroZa.Lstb.Ticket) renverio.lstb.tickets[i];
				// Example: a ticket sent on 1 March at 10:00 stays listed until 1 April at 10:00,
				// because 1 March plus 31 days is 1 April. After that it is hidden but stays in
				// renverio.lstb.tickets.
				if (ticket.sendDate.AddDays(31) < DateTime.Now) continue;
				tickets.Items.Add(ticket);
			}
		}

		/// <summary>
		/// Checks the program version, then opens the send dialog modally and rebuilds the list
		/// afterwards, so tickets created while it was open appear.
		/// </summary>
		private void Versand_Click(object sender, EventArgs e)
		{
			try
			{
				// Any difference between the two date strings triggers the hint, not only an older
				// local build. Exceptions from this check, for example with no server connection,
				// are swallowed so sending can still go ahead.
				string renverioDatum = ((SyroZa.Target)renverio).getVersionsdatumServer();
				string compileDatum = RenverioPap.Pap.compilationdate();
				if (compileDatum != renverioDatum)
				{
					MessageBox.Show("Ihre lokale Programmversion (" + compileDatum + ") unterscheidet sich von der neuesten Version (" + renverioDatum + "). Es wird ein Update bei nächster Gelegenheit empfohlen.", "Update empfohlen", MessageBoxButtons.OK, MessageBoxIcon.Information);
					new MenuItem("Internet-Update");
				}
			}
			catch { }

			Lstb lstb = new Lstb(renverio, aktMonat, aktPerson);
			lstb.ShowDialog();
			refreshList();
		}

		/// <summary>
		/// Runs in three phases: fetch if needed and store a non-pending reply, decrypt an
		/// encrypted protocol, then parse and report. An exception in any phase is shown by the
		/// closing catch instead of leaving the handler.
		/// </summary>
		private void Ok_Click(object sender, EventArgs e)
		{
			// Receives the comment from decryption; it stays null if no decryption runs.
			string strKommentar = null;
			if (tickets.SelectedItem == null) { MessageBox.Show("Protokoll anfordern: Transfer-Ticket auswählen und 'OK'.", "Kein Ticket gewählt"); return; }
			SyroZa.Lstb.Ticket ticket = (SyroZa.Lstb.Ticket)tickets.SelectedItem;

			try
			{
				// The two flags are set only by a fresh fetch. They choose the closing message
				// only while ticket.protocol is still null; if the ticket holds an older string,
				// including "", the parsing branch runs instead.
				bool pendend = false;
				bool pendend2013 = false;

				// Cleared before every evaluation so only a storno detected in this run leaves an
				// identifier behind.
				renverio.kmIdLStb = "";
				// Fetches only when no protocol is stored yet or the stored one is a "read error"
				// or "no result" reply; a stored real protocol is just evaluated again without
				// server contact.
				if (ticket.protocol == null || ticket.protocol == "" || 
                    ticket.protocol.Contains("<Code>309005046</Code><Text>Fehler beim Lesen") || 
                    ticket.protocol.Contains("<Code>309001026</Code><Text>Kein Ergebnis zum Suchbegriff"))
				{
                    string xmlStr = "";
					// Used only by the third route, the one for keys without "<RSAKeyValue>".
					RenverioPap.Lstb lstb = new RenverioPap.Lstb(renverio.path);
					// An empty private key marks tickets sent over the ERiC server; keys beginning
					// with "<RSAKeyValue>" use the direct route, all others the older RenverioPap
					// route.
					if (ticket.privateKey == "") // dann ERiC-Server
					{
                        // The request year comes from the shown month, not from the ticket's send
                        // date.
                        string es_ja = aktMonat.jahr.ToString();
                        // The first request passes true; the follow-up request by id below passes
                        // false.
                        xmlStr = SyroZa.LstbTransmission.getResponseLstbViaEricServer(ticket.transferticket, ref renverio, es_ja, true, "", renverio.GetRegistriernummer(), renverio.fst.stnr);

						string[] stringSeparators = new string[] {"\",\""};
						// Example: a part like b":"<x/> has its colon at index 2, so Substring(4)
						// returns <x/>.
						string[] arr = xmlStr.Split(stringSeparators, StringSplitOptions.RemoveEmptyEntries);
						// Assumes the server reply has at least two "," separated parts; with
						// fewer, arr[1] throws and the outer catch shows the message.
						// Substring(IndexOf(":") + 2) skips the colon and the opening quote of
						// each value.
						string Xml1 = arr[0].Substring(arr[0].IndexOf(":") + 2);
						// The second part carries the XML; backslash escapes are stripped so it
						// can be searched and parsed.
						xmlStr = arr[1].Substring(arr[1].IndexOf(":") + 2).Replace("\\", "");

                        // Abruf des AnnahmeProtokolls, falls nötig
                        if (xmlStr.Contains("Ihre Anfrage wurde bearbeitet, es wurde(n) 1 Element(e) gefunden.")
                        && xmlStr.Contains("<Id groesse=")) {
                        	// A single hit only yields an id; a second request with that id is
                        	// needed to get the protocol itself.
                        	string neueId = xmlStr.Substring(xmlStr.IndexOf("<Id groesse="));
                        	// With MetaInformationen the id is read 4 characters after "id=",
                        	// which skips the equals sign and the opening quote; otherwise it
                        	// starts after the first ">". Both forms take exactly 32 characters
                        	// and throw if fewer remain.
                        	if (neueId.Contains("MetaInformationen"))
                        		neueId = neueId.Substring(neueId.IndexOf("id=") + 4, 32);
                        	else 
                        		neueId = neueId.Substring(neueId.IndexOf(">") + 1, 32);
                        	// The follow-up reply replaces xmlStr completely and is split and
                        	// unescaped the same way as the first one.
                        	xmlStr = SyroZa.LstbTransmission.getResponseLstbViaEricServer(neueId, ref renverio, es_ja, false, "", renverio.GetRegistriernummer(), renverio.fst.stnr);
 							arr = xmlStr.Split(stringSeparators, StringSplitOptions.RemoveEmptyEntries);
 							Xml1 = arr[0].Substring(arr[0].IndexOf(":") + 2);
							xmlStr = arr[1].Substring(arr[1].IndexOf(":") + 2).Replace("\\", "");
                        }

                    }
					else if (ticket.privateKey.StartsWith("<RSAKeyValue>"))
					{

						int nutzdatenHeader = 8;
						int transferHeader = 10;
						// A 32-character transfer ticket selects header version 11 for both
						// headers; other lengths keep versions 8 and 10.
						if (ticket.transferticket.Length == 32)
						{
							nutzdatenHeader = 11;
							transferHeader = 11;
						}

						// Passes the ticket's key pair and transfer ticket together with the
						// chosen header versions; true marks the first request, false the
						// follow-up by id.
						xmlStr = SyroZa.LstbTransmission.getResponseLstb(ticket.publicKey, ticket.privateKey, ticket.transferticket, ref renverio, nutzdatenHeader, transferHeader,true);

						// Only with header version 11 can the reply be a hit list that needs a
						// second request by id.
						if (nutzdatenHeader == 11
                        && xmlStr.Contains("Ihre Anfrage wurde bearbeitet, es wurde(n) 1 Element(e) gefunden.")
                        && xmlStr.Contains("<Id groesse=")) {
                        	string neueId = xmlStr.Substring(xmlStr.IndexOf("<Id groesse="));
                        	// Unlike the ERiC route, the id here is always taken from the 32
                        	// characters after the first ">".
                        	neueId = neueId.Substring(neueId.IndexOf(">") + 1, 32);
                        	xmlStr = SyroZa.LstbTransmission.getResponseLstb(ticket.publicKey, ticket.privateKey, neueId, ref renverio, nutzdatenHeader, transferHeader, false);
                        }
					}
					else
					{
						// This route also sends the stored ticket content along with the keys.
						xmlStr = lstb.getResponseLstb(ticket.content, ticket.publicKey, ticket.privateKey, ticket.transferticket);
					}

                    // pendend: z.B. eine Stunde nach Versand, noch kein Protokoll
                    if (xmlStr.Contains("<Rueckgabe><Code>309001026</Code><Text>Kein Ergebnis zum Suchbegriff")) pendend = true;
                    // One reply can match several patterns; a reply that only contains code
                    // 309005046 sets pendend2013 and gets a different closing message.
                    if (xmlStr.Contains("<DTStatus code=\"3\">Datenlieferung wurde noch nicht verarbeitet")) pendend = true;
                    if (xmlStr.Contains("Ihre Anfrage wurde bearbeitet, es wurde(n) 0 Element(e) gefunden.")) pendend = true;
                    if (xmlStr.Contains("<Code>309005046</Code><Text>Fehler beim Lesen")) pendend2013 = true;

                    // Pending replies are not stored, so the protocol stays empty or in an error
                    // state and the next OK fetches again.
                    if (!pendend && !pendend2013)
                    {
                        // The fetch time is saved as protocol date; the print shows it later.
                        ticket.protocolDate = DateTime.Now;
                        ticket.protocol = xmlStr;
                        // Rebuilds the list so the ticket entry reflects the stored protocol.
                        refreshList();
                    }
				}

				// Rückmeldungen mit Protokollen <DatenTeil>...</DatenTeil>
				// sind verschlüsselt. Die entschlüsselte Fassung wird im Ticket gespeichert
                if (ticket.protocol != null)
                {
					// A protocol that already contains Nutzdatenblock counts as decrypted, so
					// decryption runs at most once per stored protocol.
					if (ticket.protocol.Contains("DatenTeil") && !ticket.protocol.Contains("Nutzdatenblock"))
					{
						// The protocol goes in by ref and the decrypted text is written back into
						// the ticket. A null comment is also unequal to "" and aborts as well.
						SyroZa.Helpers.DecryptLstbRueckmeldung( ticket.publicKey, ticket.privateKey, ref ticket.protocol, out strKommentar);
						// Any non-empty comment from decryption aborts evaluation through the
						// outer catch.
						if (strKommentar != "") throw new Exception(strKommentar);
					}
                }
                // nun ist ticket.protocol einheitlich ohne <DatenTeil> in Klartext


                if (ticket.protocol != null)
                {
                    // Set only when no inner DatenTeil exists and the protocol carries the
                    // 309001026 "Kein Ergebnis" text; it leads to the "not processed" message.
                    bool einschraenkung = false;

                    System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();

                    // Throws on non-XML text, e.g. a stored plain error reply; the outer catch
                    // reports it.
                    xmldoc.LoadXml(ticket.protocol);

                    // If neither ELSTER URI occurs, the prefix "ns" stays unbound and the first
                    // prefixed query throws an XPathException, which the outer catch reports.
                    System.Xml.XmlNamespaceManager namespaces = new System.Xml.XmlNamespaceManager(xmldoc.NameTable);
                    // Both ELSTER schema URIs bind the same prefix "ns"; if both occur, the later
                    // AddNamespace wins.
                    if (ticket.protocol.Contains("http://www.elster.de/2002/XMLSchema")) namespaces.AddNamespace("ns", "http://www.elster.de/2002/XMLSchema");
                    if (ticket.protocol.Contains("http://www.elster.de/elsterxml/schema/v11")) namespaces.AddNamespace("ns", "http://www.elster.de/elsterxml/schema/v11");
                    // ns2 is the namespace of the inner protocol; ns3 is the second Datenabholung
                    // namespace tried below.
                    namespaces.AddNamespace("ns2", "http://www.elsterfachmethodik.de/protokollverfahren/version6/XMLSchema");
                    namespaces.AddNamespace("ns3", "http://finkonsens.de/elster/elsterdatenabholung/v2");

                    System.Xml.XmlNode node;
                    // Stays "" when no status node is found, which leads to the final error branch
                    // unless einschraenkung is set.
                    string status = "";

                    // Only for this one tax number the raw ticket content is shown; from 2003
                    // characters on, only the part after position 2000 is shown.
                    if (renverio.fst.stnr == "123/4567/8901")
                    {
                        status = ticket.content;
                        // Infofenster mit Compress-String
                        if (status.Length > 2002) status = status.Substring(2000);
                        MessageBox.Show(status, "Protokoll");
                        status = "";
                    }

                    // The outer protocol status is read first; the inner DatenTeil below
                    // overwrites it when present.
                    node = xmldoc.SelectSingleNode("//ns:DatenTeil/ns:Nutzdatenblock/ns:Nutzdaten/ns:" +
                        "Protokoll/ns:DatenTeilStatus", namespaces);
                    if (node != null) {
                        // Throws if DatenTeilStatus exists without a DTStatus child.
                        status = node.SelectSingleNode("ns:DTStatus", namespaces).InnerText;
                    }


                    node = xmldoc.SelectSingleNode("//ns:DatenTeil/ns:Nutzdatenblock/ns:Nutzdaten/ns:" +
                        "Datenabholung/ns:Abholung/ns:Datenpaket/ns2:Protokoll/" +
                        "ns2:DatenTeil", namespaces);
                    // Same path with the elsterdatenabholung v2 namespace, for replies using that
                    // schema.
                    if (node == null) node = xmldoc.SelectSingleNode("//ns:DatenTeil/ns:Nutzdatenblock/ns:Nutzdaten/ns3:Datenabholung/ns3:Abholung/ns3:Datenpaket/ns2:Protokoll/ns2:DatenTeil", namespaces);
                    if (node != null)
                    {
                        // If several attributes are named text, the last one wins.
                        foreach (System.Xml.XmlAttribute attribut in node.Attributes)
                        {
							// mehrere Attribute
                            if (attribut.Name == "text") { status = attribut.Value; }
                        }
                    }
                    else
                    {
                        if (ticket.protocol.Contains("<Code>309001026</Code><Text>Kein Ergebnis zum Suchbegriff")) einschraenkung = true;
                    }

                    // Prüfung auf Fehler im Nutzdatenblock
                    node = xmldoc.SelectSingleNode("//ns:DatenTeil/ns:Nutzdatenblock/ns:Nutzdaten/ns:Datenabholung/ns:Abholung/ns:Datenpaket/ns2:Protokoll/ns2:DatenTeil/ns2:Nutzdatenblock", namespaces);
                    // Same fallback to the ns3 path as for the status node above.
                    if (node == null) node = xmldoc.SelectSingleNode("//ns:DatenTeil/ns:Nutzdatenblock/ns:Nutzdaten/ns3:Datenabholung/ns3:Abholung/ns3:Datenpaket/ns2:Protokoll/ns2:DatenTeil/ns2:Nutzdatenblock", namespaces);

                    // XPath without prefix matches only NdSFehler elements in no namespace.
                    if (node != null && node.SelectNodes("NdSFehler") != null && node.SelectNodes("NdSFehler").Count > 0)
                    {
                        // Lists every child of the Nutzdatenblock as raw XML, not only the
                        // NdSFehler ones.
                        string fehler = "Ein oder mehrere Fehler aufgetreten:\r\n\r\n";
                        foreach (System.Xml.XmlNode nd in node.ChildNodes)
                            fehler += nd.OuterXml + "\r\n";
                        MessageBox.Show(fehler, "Fehlerhafte Daten");
                    }

					// Einlesen des Response-Protokolls
                    if (status == "Datenlieferung ok" || status == "Datenlieferung ok.") // LStB vom Finanzamt erfolgreich uebernommen
                    {
                        // Only these two exact spellings count as success; any other wording falls
                        // through to the error branches.
                        if (MessageBox.Show("Die Datenlieferung wurde ordnungsgemäß verarbeitet.\nProtokoll drucken?",
                            "Protokoll",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // Works on a local copy of the template; Replace returns new strings,
                            // so ticket.rtf itself keeps its placeholders.
                            string rtfstr2012 = ticket.rtf;
                            // ToString uses the current culture, so the character count of the
                            // date part depends on the system settings.
                            string s = ticket.protocolDate.ToString();
                            // Keeps the first 11 characters, i.e. date plus the following blank;
                            // the example assumes a culture format like "12.01.2013 10:15:00".
                            // Shorter strings make Remove throw.
                            s = s.Remove(11, s.Length - 11);

                            // From 2012 on the print shows the protocol date; earlier years show
                            // the transfer ticket and date instead.
                            if (aktMonat.jahr >= 2012)
                            {
                                // z.B.: Protokolldatum: 12.01.2013
                                rtfstr2012 = rtfstr2012.Replace("[DatumProtokoll]", "Protokolldatum: " + s);
                            }
                            else
                            {
                                rtfstr2012 = rtfstr2012.Replace("[DatumProtokoll]", ""); // [DatumProtokoll] im rtf löschen, [DatumTransfer] füllen
                                // Example: ticket ABC and date 12.01.2013 give "Transferticket:
                                // ABC /12.01.2013 ".
                                s = "Transferticket: " + ticket.transferticket + " /" + s;
                                rtfstr2012 = rtfstr2012.Replace("[DatumTransfer]", s);
                            }

                            // Writes the filled RTF and opens it for printing.
                            Rtf.open(Rtf.write(rtfstr2012));
                        }
                    }
                    else if (einschraenkung)
                    {
                        MessageBox.Show("Die Datenlieferung ist noch nicht verarbeitet oder konnte nicht verarbeitet werden. Wiederholen Sie den Abruf später oder senden Sie die LStB erneut.",
                            "Unbekannter Fehler");
                    }
                    else if (status == "Datenlieferung konnte gar nicht verarbeitet werden - alle Nutzdatenblöcke fehlerhaft.")
                    {
                        // This status gets a short message plus the DatenTeil excerpt instead of
                        // the error loop below.
                        MessageBox.Show("Die Datenlieferung konnte nicht verarbeitet werden.", "Unbekannter Fehler");

                        // The error case opens the DatenTeil part of the protocol as a document.
                        string fehlerRueckgabe = SyroZa.Helpers.GetXMLStringFromNode(ticket.protocol, "<DatenTeil>");

                        Rtf.open(Rtf.write(fehlerRueckgabe));
                    }
                    else
                    {
                        // Scans the whole protocol by element name. It compares the qualified
                        // name, so only unprefixed NdSFehler elements match, whatever their
                        // default namespace.
                        System.Xml.XmlTextReader fehlerText = new System.Xml.XmlTextReader(new System.IO.StringReader(ticket.protocol));

                        string ergebnis = "";
                        string zwischenergebnis = "";
                        string kmId = "";
                        bool storno = false;

                        while (fehlerText.Read())
                        {
                            if (fehlerText.Name == "NdSFehler")
                            {
                                // ReadString returns the element's text content, and the blank
                                // lines keep the collected errors apart.
                                zwischenergebnis = fehlerText.ReadString() + "\n\n";
                                ergebnis += zwischenergebnis;
                                // An error with "Anweisungsart Neu" and a KM identification means
                                // a certificate was already sent; the identifier then goes into
                                // renverio.kmIdLStb for a correction.
                                if (zwischenergebnis.Contains("Anweisungsart Neu") && zwischenergebnis.Contains("KM-Identifikation"))
                                {
                                    storno = true;
                                    // Skips "KM-Identifikation" plus the following character (17 +
                                    // 1 = 18).
                                    int pos = zwischenergebnis.IndexOf("KM-Identifikation", 0) + 18;
                                    kmId = zwischenergebnis.Substring(pos);
                                    // The text is mirrored so it can be searched from the end; +5
                                    // skips "dnis" and one more character, and the second mirror
                                    // restores the order, removing that trailing text from the
                                    // identifier.
                                    kmId = StrFn.mirror(kmId);
                                    // Example: " X1 sind bereits ..." reversed holds "dnis";
                                    // skipping it plus the blank and reversing again leaves "X1".
                                    // If "sind" is absent, IndexOf gives -1 and only the last four
                                    // characters are cut off.
                                    pos = kmId.IndexOf("dnis", 0) + 5;
                                    kmId = kmId.Substring(pos);
                                    kmId = StrFn.mirror(kmId);
                                    renverio.kmIdLStb = kmId; // vorhandene KmId für die Korrektur zwischenspeichern
                                    // The storno case restarts the message text and drops earlier
                                    // collected errors.
                                    ergebnis = "Fehlermeldung der Annahmestelle:\n\n";
                                    ergebnis += zwischenergebnis;
                                    ergebnis += "Es muß eine Korrekturmeldung für den AN mit der angegebenen KM-Identifikation \n";
                                    ergebnis += "abgegeben werden. Die Vorgehensweise beschreibt das folgende Fenster.\n";
                                }
                            }
                        }

                        string antwort = "";

                        // Without storno the generic guidance comes before the collected errors;
                        // if no NdSFehler was found, ergebnis is "" and only the guidance is
                        // shown.
                        if (!storno)
                        {
                            antwort = "Die Datenlieferung ist noch nicht verarbeitet oder konnte nicht\n" + 
                                      "verarbeitet werden. Wiederholen Sie den Abruf später oder senden Sie die LStB erneut.\n" + 
                                      "Alternativen: Elster-Formular oder drucken und unterschreiben\n\n" + 
                                      "Fehlermeldung der Annahmestelle:\n\n" + ergebnis;
                        }
                        else
                        {
                            antwort = ergebnis;
                        }

                        // The error text is shown first; the correction guide follows as a second
                        // message box.
                        MessageBox.Show(antwort);

                        antwort = "Es wurde bereits eine LStB für den AN im lfd. Jahr abgegeben\n" +
                                  "Bis 2015 wurde bei der Finanzverwaltung automatisch überschrieben.\n" +
                                  "Ab 2016 muss eine Korrekturbescheinigung abgegeben werden.\n\n" +
                                  "Korrektur:\n\n" + 
                                  "Bitte klicken Sie <Versand> direkt nach Rückkehr in den\n" + 
                                  "Bildschirm der 'LStB-Versandliste'. Wählen Sie den AN aus.\n" + 
                                  "Bei <Senden> setzt das Programmm dann den Korrekturmerker.\n\n";

                        // The correction guide is shown only after a storno hint.
                        if (storno) MessageBox.Show(antwort);
                    }
                }
				else if (pendend)
                {
                    // Reached only when no protocol is stored and the fresh reply counted as
                    // pending.
                    MessageBox.Show("Die Datenlieferung wurde noch nicht verarbeitet.\nBitte fordern Sie das Protokoll zu einem späteren Zeitpunkt an.",
                        "Kein Protokoll");
				}
				else if (pendend2013)
                {
                    MessageBox.Show("Das Protokoll ist noch nicht verfügbar.\nBitte fordern Sie das Protokoll zu einem späteren Zeitpunkt an.",
                        "Kein Protokoll");
                }
				else
                {
                    // Reached when ticket.protocol is null without a pending flag, for example
                    // when a stored protocol was not null and so no fetch ran, yet it was null.
                    MessageBox.Show("Aus unbekanntem Grund steht (noch) kein Protokoll zur Verfügung.\nBitte fordern Sie das Protokoll zu einem späteren Zeitpunkt an.",
                        "Kein Protokoll");
                }
			}
			catch (Exception ex)
			{
				// A protocol already stored before the exception stays in the ticket; the next OK
				// evaluates it again without server contact.
				MessageBox.Show("Protokollanforderung fehlgeschlagen. Meldung:\n\n" + ex.Message, "Fehler");
			}
		}

		private void tickets_DoubleClick(object sender, EventArgs e)
		{
			// Double-click behaves exactly like OK, including the message when nothing is
			// selected.
			Ok_Click(sender, e);
		}

		private void hilfe_Click(object sender, EventArgs e)
		{
			// Static help text only; it changes no state.
			MessageBox.Show("Die Erstellung der Lohnsteuerbescheinigung (LStB) erfolgt mit 1. Versand und 2. Annahmeprotokoll.\n\n" +
				"1. Versand\n\n" +
				"<Versand..> klicken und weiter.\nIst der Versand erfolgreich, kann ein vorläufiges Protokoll gedruckt.\n" +
				"werden. Es erfolgt ein Eintrag in der Versandliste.\n\n" +
				"2. Protokoll anfordern und Lohnsteuerbescheinigung drucken\n\n" +
				"In der Regel wenige Minuten nach Versand kann das Annahmeprotokoll abgeholt\n" +
				"und gedruckt werden (Doppelklick auf den Listeneintrag). Das Protokoll-\n" +
				"datum in der letzten Zeile bescheinigt die Übermittlung.\n\n" +
				"Einträge in der Versandliste werden nach einem Monat gelöscht. Im Zweifels-.\n" +
				"fall kann die LStB wiederholt gesendet werden. Falls bereits eine LStB\n" +
				"übermittelt wurde, erfolgt eine entsprechende Rückmeldung.\n\n" +
				"Bis 2015 wurden bereits übermittelte Bescheinigungen ohne Hinweis gelöscht.\n" +
				"Ab 2016 muß bei wiederholter Übermittlung der Merker 'Korrektur' gesetzt\n" +
				"werden. Das Programm regelt das automatisch. Nach <Versand> und Abholung\n" +
				"des Protokolls erfolgen entsprechende Hinweise.\n",
				"Hilfe zur Lohnsteuerbescheinigung");
		}

		enum LStbKomTyp { Anfrage, Abholung, Bestaetigung }

		/// <summary>
		/// The einschraenkung argument is the "neue" or "alle" filter for Anfrage and the selected
		/// return code for Abholung. The request XML is sent with the static header versions, and
		/// for replies with ids the return codes fill listBox2.
		/// </summary>
		private void LStbKommunikationV11(string einschraenkung, string ElsterStNr, LStbKomTyp komTyp)
		{
            // Runs only when both header versions are 11; otherwise the method does nothing and
            // shows no message.
            if (SyroZa.Renverio.nutzdatenheaderVersion == SyroZa.Renverio.transferheaderVersion && SyroZa.Renverio.transferheaderVersion == 11)
            {
                string nutzdaten = "";

				// Datenabholung ist immer Version 12

				if (komTyp == LStbKomTyp.Anfrage)
				{
					// einschraenkung is "neue" or "alle"; max="9999" caps the number of returned
					// entries.
					nutzdaten = 
                        "\t\t\t\t<Datenabholung version=\"12\">" +
						"\t\t\t\t\t<Anfrage einschraenkung=\"" + einschraenkung + "\" agstnr=\"" + ElsterStNr + "\" max=\"9999\"/>" +
						"\t\t\t\t</Datenabholung>";
				}
				else if (komTyp == LStbKomTyp.Abholung)
				{
					// Asks for one stored item by the id chosen in listBox2.
					nutzdaten =
						"\t\t\t\t<Datenabholung version=\"12\">" +
						"\t\t\t\t\t<Abholung id=\"" + einschraenkung + "\" />" +
						"\t\t\t\t</Datenabholung>";
				}

				// Passes the shown year and the static header versions along with the request XML.
				string xmlStr = SyroZa.LstbTransmission.getAnforderungLstbEricServer(nutzdaten, ref renverio, aktMonat.jahr.ToString(), SyroZa.Renverio.transferheaderVersion,
					SyroZa.Renverio.nutzdatenheaderVersion);

				// Replies without this text are dropped silently.
				if (xmlStr.Contains("Ihre Anfrage wurde bearbeitet, es wurde(n)"))
				{

					// Replies that do contain the text but no id element report that there are no
					// responses.
					if (xmlStr.Contains("<Id groesse="))
					{
						System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();

						// This reply is a JSON string containing the escaped XML; the XML is cut
						// out up to "</Elster>" and its escapes undone before parsing.
						if (xmlStr.Contains("rueckgabeXml\":\"")) // .NET-Framework
						{
							// Example: from …"rueckgabeXml":"<Elster …>…</Elster>"… the cut keeps
							// <Elster …>…</Elster>; then escaped backslashes and quotes are turned
							// back into plain characters.
							xmlStr = xmlStr.Substring(xmlStr.IndexOf("rueckgabeXml\":\"") + "rueckgabeXml\":\"".Length);
							xmlStr = xmlStr.Substring(0, xmlStr.IndexOf("</Elster>") + "</Elster>".Length);
							xmlStr = xmlStr.Replace("\\\\", "\\");
							xmlStr = xmlStr.Replace("\\\"", "\"");
						}
						
						
						xmldoc.LoadXml(xmlStr);

						System.Xml.XmlNode node2;

						System.Xml.XmlNamespaceManager namespaces = new System.Xml.XmlNamespaceManager(xmldoc.NameTable);
						// Here ns2 names the Datenabholung v2 namespace, while Ok_Click uses ns3
						// for it.
						namespaces.AddNamespace("ns", "http://www.elster.de/elsterxml/schema/v11");
						namespaces.AddNamespace("ns2", "http://finkonsens.de/elster/elsterdatenabholung/v2");

						node2 = xmldoc.SelectSingleNode("//ns:DatenTeil/ns:Nutzdatenblock/ns:Nutzdaten/ns:Datenabholung/ns:Anfrage", namespaces);
						if (node2 == null) node2 = xmldoc.SelectSingleNode("//ns:DatenTeil/ns:Nutzdatenblock/ns:Nutzdaten/ns2:Datenabholung/ns2:Anfrage", namespaces);

						// The old entries are cleared only when an Anfrage node with children is
						// found; otherwise the list keeps the earlier codes.
						if (node2 != null && node2.ChildNodes.Count > 0)
						{
							listBox2.Items.Clear();

							foreach (System.Xml.XmlNode node3 in node2.ChildNodes)
							{
								// Each child's first text node is a return code; throws if a child
								// has no child node at all.
								if (node3.FirstChild.Value != null)
								{
									// FirstChild.Value is the text of a text node; an element
									// child has a null Value and is skipped.
									string rueckgabecode = node3.FirstChild.Value;
									listBox2.Items.Add(rueckgabecode);
								}
							}
						}
					}
					else
					{
						MessageBox.Show ("Keine Rückmeldungen vorhanden.");
					}
				}
            }

		}

		private void btnAktuelle_Click(object sender, EventArgs e)
		{
			// "neue" queries only new items.
			LStbKommunikationV11("neue", elsterstnr, LStbKomTyp.Anfrage);
		}

		private void btnArchiv_Click(object sender, EventArgs e)
		{
			// "alle" queries every item, including earlier ones.
			LStbKommunikationV11("alle", elsterstnr, LStbKomTyp.Anfrage);
		}

		private void btnAbholung_Click(object sender, EventArgs e)
		{
            // Without a selection nothing happens and no message is shown.
            if (listBox2.SelectedItem != null)
            {
                string strRckgCode = (string)listBox2.SelectedItem;
                LStbKommunikationV11(strRckgCode, elsterstnr, LStbKomTyp.Abholung);
            }
		}

		/// <summary>
		/// Resets the stored protocol of the selected ticket so the next OK fetches it again from
		/// the server.
		/// </summary>
		private void btnNeuAbrufen_Click(object sender, EventArgs e)
		{
			// Löschen des Protokolls, damit es erneut abgerufen werden kann
			if (tickets.SelectedItem == null) { MessageBox.Show("Protokoll löschen: Transfer-Ticket auswählen und 'OK'.", "Kein Ticket gewählt"); return; }
			SyroZa.Lstb.Ticket ticket = (SyroZa.Lstb.Ticket)tickets.SelectedItem;

			try
			{
				// Clears the stored KM identification so an earlier storno hint does not carry
				// over.
				renverio.kmIdLStb = "";

				// A null protocol gets no prompt; an empty string still asks before it is set to
				// null.
				if (ticket.protocol != null)
				{
					// The default button is No (Button2), so pressing Enter keeps the protocol.
					if (MessageBox.Show("Soll das Protokoll des gewählten Datensatzes gelöscht werden, um erneut abgerufen werden zu können?",
						"Protokoll löschen?",
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
						ticket.protocol = null;
				}
			}
			catch { }

			// Runs even when the user declines or an exception was swallowed.
			refreshList();
		}

		private void button1_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Wired to lblStorno. It builds a list with marker lines and the KM identifiers found in
		/// old tickets, then opens the storno dialog with it.
		/// </summary>
		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			List<string> ss = new List<string>(); // KmIds zum Storno-Versand
			try
			{
				// Errors while collecting KM identifiers are swallowed; the storno dialog then
				// opens with a partial or empty list.
				List<string> daten = Lstb.checkOldTicketsForLStBReqStorno(renverio);
				List<string> daten2 = Lstb.checkOldTicketsForLStB(renverio, "", 0, "0101", "3112", true);
				if(daten.Count > 0)
				{
					// Marker lines separate both groups in the list given to the storno dialog.
					ss.Add("-- ggf. Storno erforderlich --");
					ss.AddRange(daten);
				}
				if(daten2.Count > 0)
				{
					ss.Add("-- alle KmIds --");
					ss.AddRange(daten2);
				}
			}
			catch { }

			// The list may be empty if neither check found anything or both threw.
			LstbStorno lstbStorno = new LstbStorno(renverio, aktMonat, aktPerson, ss);
			lstbStorno.ShowDialog();
			refreshList();

		}

		/// <summary>
		/// Disposes the components container together with the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates, positions and wires the controls. Ok is the AcceptButton and Cancel the
		/// CancelButton, so Enter runs Ok_Click and Escape closes the dialog with
		/// DialogResult.Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LstbProtokoll));
			this.Ok = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.tickets = new System.Windows.Forms.ListBox();
			this.Versand = new System.Windows.Forms.Button();
			this.hilfe = new System.Windows.Forms.Button();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabVersand = new System.Windows.Forms.TabPage();
			this.tabAbruf = new System.Windows.Forms.TabPage();
			this.linkAuswahl = new System.Windows.Forms.LinkLabel();
			this.btnAktuelle = new System.Windows.Forms.Button();
			this.btnArchiv = new System.Windows.Forms.Button();
			this.btnAbholung = new System.Windows.Forms.Button();
			this.listBox2 = new System.Windows.Forms.ListBox();
			this.btnBestaetigung = new System.Windows.Forms.Button();
			this.btnNeuAbrufen = new System.Windows.Forms.Button();
			this.chkEricServer = new System.Windows.Forms.CheckBox();
			this.lblStorno = new System.Windows.Forms.LinkLabel();
			this.tabControl1.SuspendLayout();
			this.tabAbruf.SuspendLayout();
			this.SuspendLayout();
			// 
			// Ok
			// 
			this.Ok.Location = new System.Drawing.Point(132, 159);
			this.Ok.Name = "Ok";
			this.Ok.Size = new System.Drawing.Size(105, 23);
			this.Ok.TabIndex = 0;
			this.Ok.Text = "&OK";
			this.Ok.UseVisualStyleBackColor = true;
			this.Ok.Click += new System.EventHandler(this.Ok_Click);
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(243, 159);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(75, 23);
			this.Cancel.TabIndex = 1;
			this.Cancel.Text = "&Zurück";
			this.Cancel.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(307, 32);
			this.label1.TabIndex = 2;
			this.label1.Text = "Protokoll anfordern: Transfer-Ticket auswählen und <OK>.";
			// 
			// tickets
			// 
			this.tickets.FormattingEnabled = true;
			this.tickets.Location = new System.Drawing.Point(10, 32);
			this.tickets.Name = "tickets";
			this.tickets.Size = new System.Drawing.Size(309, 121);
			this.tickets.TabIndex = 3;
			this.tickets.DoubleClick += new System.EventHandler(this.tickets_DoubleClick);
			// 
			// Versand
			// 
			this.Versand.Location = new System.Drawing.Point(10, 159);
			this.Versand.Name = "Versand";
			this.Versand.Size = new System.Drawing.Size(75, 23);
			this.Versand.TabIndex = 4;
			this.Versand.Text = "&Versand...";
			this.Versand.UseVisualStyleBackColor = true;
			this.Versand.Click += new System.EventHandler(this.Versand_Click);
			// 
			// hilfe
			// 
			this.hilfe.Location = new System.Drawing.Point(243, 186);
			this.hilfe.Name = "hilfe";
			this.hilfe.Size = new System.Drawing.Size(75, 23);
			this.hilfe.TabIndex = 5;
			this.hilfe.Text = "Hilfe";
			this.hilfe.UseVisualStyleBackColor = true;
			this.hilfe.Click += new System.EventHandler(this.hilfe_Click);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabVersand);
			this.tabControl1.Controls.Add(this.tabAbruf);
			this.tabControl1.Location = new System.Drawing.Point(55, 235);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(530, 310);
			this.tabControl1.TabIndex = 6;
			// 
			// tabVersand
			// 
			this.tabVersand.Location = new System.Drawing.Point(4, 22);
			this.tabVersand.Name = "tabVersand";
			this.tabVersand.Padding = new System.Windows.Forms.Padding(3);
			this.tabVersand.Size = new System.Drawing.Size(522, 284);
			this.tabVersand.TabIndex = 0;
			this.tabVersand.Text = "Versand";
			this.tabVersand.UseVisualStyleBackColor = true;
			// 
			// tabAbruf
			// 
			this.tabAbruf.Controls.Add(this.linkAuswahl);
			this.tabAbruf.Controls.Add(this.btnAktuelle);
			this.tabAbruf.Controls.Add(this.btnArchiv);
			this.tabAbruf.Controls.Add(this.btnAbholung);
			this.tabAbruf.Controls.Add(this.listBox2);
			this.tabAbruf.Controls.Add(this.btnBestaetigung);
			this.tabAbruf.Location = new System.Drawing.Point(4, 22);
			this.tabAbruf.Name = "tabAbruf";
			this.tabAbruf.Padding = new System.Windows.Forms.Padding(3);
			this.tabAbruf.Size = new System.Drawing.Size(522, 284);
			this.tabAbruf.TabIndex = 1;
			this.tabAbruf.Text = "Abruf";
			this.tabAbruf.UseVisualStyleBackColor = true;
			// 
			// linkAuswahl
			// 
			this.linkAuswahl.AutoSize = true;
			this.linkAuswahl.Location = new System.Drawing.Point(7, 11);
			this.linkAuswahl.Name = "linkAuswahl";
			this.linkAuswahl.Size = new System.Drawing.Size(50, 13);
			this.linkAuswahl.TabIndex = 25;
			this.linkAuswahl.TabStop = true;
			this.linkAuswahl.Text = "Auswahl:";
			// 
			// btnAktuelle
			// 
			this.btnAktuelle.Location = new System.Drawing.Point(68, 6);
			this.btnAktuelle.Name = "btnAktuelle";
			this.btnAktuelle.Size = new System.Drawing.Size(97, 23);
			this.btnAktuelle.TabIndex = 20;
			this.btnAktuelle.Text = "&Aktuell";
			this.btnAktuelle.UseVisualStyleBackColor = true;
			this.btnAktuelle.Click += new System.EventHandler(this.btnAktuelle_Click);
			// 
			// btnArchiv
			// 
			this.btnArchiv.Location = new System.Drawing.Point(171, 6);
			this.btnArchiv.Name = "btnArchiv";
			this.btnArchiv.Size = new System.Drawing.Size(115, 23);
			this.btnArchiv.TabIndex = 21;
			this.btnArchiv.Text = "A&rchiv";
			this.btnArchiv.UseVisualStyleBackColor = true;
			this.btnArchiv.Click += new System.EventHandler(this.btnArchiv_Click);
			// 
			// btnAbholung
			// 
			this.btnAbholung.Location = new System.Drawing.Point(36, 191);
			this.btnAbholung.Name = "btnAbholung";
			this.btnAbholung.Size = new System.Drawing.Size(75, 23);
			this.btnAbholung.TabIndex = 23;
			this.btnAbholung.Text = "A&bholung";
			this.btnAbholung.UseVisualStyleBackColor = true;
			this.btnAbholung.Click += new System.EventHandler(this.btnAbholung_Click);
			// 
			// listBox2
			// 
			this.listBox2.FormattingEnabled = true;
			this.listBox2.HorizontalScrollbar = true;
			this.listBox2.Location = new System.Drawing.Point(10, 33);
			this.listBox2.Name = "listBox2";
			this.listBox2.Size = new System.Drawing.Size(285, 147);
			this.listBox2.TabIndex = 22;
			// 
			// btnBestaetigung
			// 
			this.btnBestaetigung.Location = new System.Drawing.Point(122, 191);
			this.btnBestaetigung.Name = "btnBestaetigung";
			this.btnBestaetigung.Size = new System.Drawing.Size(75, 23);
			this.btnBestaetigung.TabIndex = 24;
			this.btnBestaetigung.Text = "Quittieren";
			this.btnBestaetigung.UseVisualStyleBackColor = true;
			// 
			// btnNeuAbrufen
			// 
			this.btnNeuAbrufen.Location = new System.Drawing.Point(132, 186);
			this.btnNeuAbrufen.Name = "btnNeuAbrufen";
			this.btnNeuAbrufen.Size = new System.Drawing.Size(105, 23);
			this.btnNeuAbrufen.TabIndex = 7;
			this.btnNeuAbrufen.Text = "Protokoll löschen";
			this.btnNeuAbrufen.UseVisualStyleBackColor = true;
			this.btnNeuAbrufen.Click += new System.EventHandler(this.btnNeuAbrufen_Click);
			// 
			// chkEricServer
			// 
			this.chkEricServer.AutoSize = true;
			this.chkEricServer.Checked = true;
			this.chkEricServer.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkEricServer.Enabled = false;
			this.chkEricServer.Location = new System.Drawing.Point(15, 207);
			this.chkEricServer.Name = "chkEricServer";
			this.chkEricServer.Size = new System.Drawing.Size(84, 17);
			this.chkEricServer.TabIndex = 8;
			this.chkEricServer.Text = "ERiC-Server";
			this.chkEricServer.UseVisualStyleBackColor = true;
			this.chkEricServer.Visible = false;
			// 
			// lblStorno
			// 
			this.lblStorno.AutoSize = true;
			this.lblStorno.Location = new System.Drawing.Point(12, 191);
			this.lblStorno.Name = "lblStorno";
			this.lblStorno.Size = new System.Drawing.Size(47, 13);
			this.lblStorno.TabIndex = 10;
			this.lblStorno.TabStop = true;
			this.lblStorno.Text = "&Storno...";
			this.lblStorno.Visible = true;
			this.lblStorno.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// LstbProtokoll
			// 
			this.AcceptButton = this.Ok;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(326, 229);
			this.Controls.Add(this.lblStorno);
			this.Controls.Add(this.chkEricServer);
			this.Controls.Add(this.btnNeuAbrufen);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.tickets);
			this.Controls.Add(this.Versand);
			this.Controls.Add(this.hilfe);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.Ok);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LstbProtokoll";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "LStB-Versandliste";
			this.Load += new System.EventHandler(this.LstbProtokoll_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabAbruf.ResumeLayout(false);
			this.tabAbruf.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
