#!/usr/bin/python3
"""Stand-in for the tax office's ELSTER reception and for the maker's ERiC relay server
(services nany and ixveto), plus the maker's send log (elsterlog.cgi).

  POST /          an ELSTER document from Helpers.transmit: the TransferHeader is read, the
                  DatenTeil must be a CMS envelope (it is encrypted for the ELSTER key, which this
                  stand-in does not hold); stored, answered with a TransferTicket and a Rueckgabe.
  POST /nany      form fields verfahren, jahr, testmerker, kdnr, regnr, stnr, datenteil (plain):
  POST /ixveto    LStB/LStA/ELStAM deliveries are checked as XML and stored under a new ticket;
                  ElsterLohnDaten requests (Datenabholung) are answered from what is stored:
                  Anfrage lieferticket=T lists the protocol id, Abholung id=I returns the protocol.
                  ElsterLohn2Daten requests (ELStAM, Anfrage einschraenkung="neue" agstnr=S) get one
                  ELStAM element for each IdNr that employer S registered (DUeAnmelden) and has not
                  fetched yet, taken from elstam.json in the --daten folder: {IdNr: {gueltig_ab,
                  steuerklasse, faktor, kinder, konfession, ehegkonfession, freibetrag: {jahr, monat}}},
                  written by whoever runs the stand-in (example: stubs/elster/elstam.json). An IdNr
                  without data there gets no element and stays new.
                  The answer is {"code":...,"description":<ELSTER XML>,"pdf":""}; the XML quotes
                  its attributes with ' so that the JSON needs no escapes inside it.
  GET /cgi-bin/elsterlog.cgi?line   appends the line to elsterlog.txt.

Start: python3 stubs/elster/elster.py --port 8081 --daten /tmp/elster   (port 0: a free one;
the first line printed is "port N"). Everything received lands in the --daten folder.
"""
import base64, json, os, re, sys, uuid, urllib.parse
import xml.etree.ElementTree as ET
sys.path.insert(0, os.path.dirname(os.path.dirname(os.path.abspath(__file__))))
import standin

NS = "http://www.elster.de/elsterxml/schema/v11"
ENVELOPED_DATA = bytes.fromhex("06092a864886f70d010703")  # OID 1.2.840.113549.1.7.3


def esc(s):
    return s.replace("&", "&amp;").replace("<", "&lt;").replace(">", "&gt;").replace("'", "&apos;")


def elster(verfahren, datenart, ticket, code, text, datenteil=""):
    return ("<?xml version='1.0' encoding='UTF-8'?><Elster xmlns='%s'><TransferHeader version='11'>"
            "<Verfahren>%s</Verfahren><DatenArt>%s</DatenArt><Vorgang>send-Auth</Vorgang>"
            "<TransferTicket>%s</TransferTicket><RC><Rueckgabe><Code>%s</Code><Text>%s</Text></Rueckgabe></RC>"
            "</TransferHeader>%s</Elster>" % (NS, esc(verfahren), esc(datenart), ticket, code, esc(text), datenteil))


class Handler(standin.Handler):
    def antwort(self, text, typ="text/xml; charset=utf-8"):
        self.senden(text.encode("utf-8"), typ)

    def ablage(self, name):
        return os.path.join(self.server.daten, name)

    def do_GET(self):
        pfad, _, abfrage = self.path.partition("?")
        if not pfad.endswith("elsterlog.cgi"):
            return self.send_error(404)
        with open(self.ablage("elsterlog.txt"), "a", encoding="utf-8") as f:
            f.write(urllib.parse.unquote(abfrage) + "\n")
        self.antwort("OK", "text/plain")

    def do_POST(self):
        daten = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8")
        if self.path.rstrip("/") in ("/nany", "/ixveto"):
            felder = {k: v[0] for k, v in urllib.parse.parse_qs(daten, keep_blank_values=True).items()}
            code, beschreibung = self.relay(self.path.strip("/"), felder)
            return self.antwort(json.dumps({"code": code, "description": beschreibung, "pdf": ""},
                                           ensure_ascii=False, separators=(",", ":")),
                                "application/json; charset=utf-8")
        self.antwort(self.direkt(daten))

    def direkt(self, xml):
        """Helpers.transmit: a TransferHeader in clear text and an encrypted DatenTeil."""
        try:
            kopf = ET.fromstring(xml).find("{%s}TransferHeader" % NS)
            feld = lambda n: kopf.findtext("{%s}%s" % (NS, n)) or ""
            verfahren, datenart = feld("Verfahren"), feld("DatenArt")
            teil = base64.b64decode(re.search(r"<DatenTeil>(.*)</DatenTeil>", xml, re.S).group(1))
        except Exception as e:
            return elster("", "", "", 1, "Kein ELSTER-Dokument: %s" % e)
        if ENVELOPED_DATA not in teil[:40]:
            return elster(verfahren, datenart, "", 2, "Der DatenTeil ist nicht verschlüsselt.")
        if datenart in ("ProtokollAnforderung", "ElsterLohnDaten"):
            return elster(verfahren, datenart, "", 3, "Die Anforderung ist für den ELSTER-Schlüssel verschlüsselt; "
                          "diese Annahmestelle kann sie nicht lesen.")
        ticket = uuid.uuid4().hex
        with open(self.ablage(ticket + ".xml"), "w", encoding="utf-8") as f:
            f.write(xml)
        return elster(verfahren, datenart, ticket, 0, "Daten wurden erfolgreich angenommen.")

    def relay(self, dienst, f):
        verfahren, teil = f.get("verfahren", ""), f.get("datenteil", "")
        try:
            ET.fromstring("<Teil>%s</Teil>" % teil)
        except ET.ParseError as e:
            return "-1", "Datenteil ist kein wohlgeformtes XML: %s" % e
        if verfahren in ("ElsterLohnDaten", "ElsterLohn2Daten"):
            return "ok", self.abholung(teil)
        ticket = uuid.uuid4().hex
        f.update(dienst=dienst, ticket=ticket, protokoll=uuid.uuid4().hex)
        with open(self.ablage(ticket + ".json"), "w", encoding="utf-8") as d:
            json.dump(f, d, ensure_ascii=False)
        return "ok", elster(verfahren, verfahren, ticket, 0, "Daten wurden erfolgreich angenommen.")

    def lieferungen(self):
        for name in os.listdir(self.server.daten):
            if name.endswith(".json") and name != "elstam.json":
                with open(self.ablage(name), encoding="utf-8") as d:
                    yield json.load(d)

    def abholung(self, teil):
        anfrage = re.search(r'<Anfrage lieferticket="([^"]*)"', teil)
        abholung = re.search(r'<Abholung id="([^"]*)"', teil)
        neue = re.search(r'<Anfrage einschraenkung="neue" agstnr="([^"]*)"', teil)
        if neue:
            elemente = self.elstam(neue.group(1))
            inhalt = ("<Anfrage einschraenkung='neue' agstnr='%s'><Text>Ihre Anfrage wurde bearbeitet, es wurde(n) %d "
                      "Element(e) gefunden.</Text>%s</Anfrage>" % (esc(neue.group(1)), len(elemente), "".join(elemente)))
        elif anfrage:
            treffer = [l for l in self.lieferungen() if l["ticket"] == anfrage.group(1)]
            ids = "".join("<Id groesse='%d'>%s</Id>" % (len(l["datenteil"]), l["protokoll"]) for l in treffer)
            inhalt = ("<Anfrage lieferticket='%s'><Text>Ihre Anfrage wurde bearbeitet, es wurde(n) %d Element(e) "
                      "gefunden.</Text>%s</Anfrage>" % (esc(anfrage.group(1)), len(treffer), ids))
        elif abholung:
            treffer = [l for l in self.lieferungen() if l["protokoll"] == abholung.group(1)]
            if not treffer:
                return elster("ElsterLohnDaten", "ElsterLohnDaten", "", "309001026", "Kein Ergebnis zum Suchbegriff")
            inhalt = "<Abholung id='%s'><Datenpaket>%s</Datenpaket></Abholung>" % (abholung.group(1), protokoll(treffer[0]))
        else:
            return elster("ElsterLohnDaten", "ElsterLohnDaten", "", "1", "Weder Anfrage noch Abholung")
        return elster("ElsterLohnDaten", "ElsterLohnDaten", uuid.uuid4().hex, 0, "Verarbeitung erfolgreich",
                      "<DatenTeil><Nutzdatenblock><NutzdatenHeader version='11'><NutzdatenTicket>1</NutzdatenTicket>"
                      "</NutzdatenHeader><Nutzdaten><Datenabholung xmlns='http://finkonsens.de/elster/elsterdatenabholung/v2' "
                      "version='12'>%s</Datenabholung></Nutzdaten></Nutzdatenblock></DatenTeil>" % inhalt)

    def elstam(self, agstnr):
        """The ELStAM elements of the employees agstnr registered and has not fetched yet; the
        registrations answered are marked as fetched."""
        try:
            with open(self.ablage("elstam.json"), encoding="utf-8") as d:
                merkmale = json.load(d)
        except FileNotFoundError:
            merkmale = {}
        elemente = {}
        for l in self.lieferungen():
            if l.get("verfahren") != "DUeAnmelden" or l.get("abgeholt"):
                continue
            teil = ET.fromstring("<Teil>%s</Teil>" % l["datenteil"])
            idnr = teil.findtext(".//Arbeitnehmer/IdNr")
            if teil.findtext(".//Arbeitgeber/Steuernummer") != agstnr or idnr not in merkmale:
                continue
            elemente[idnr] = element(idnr, merkmale[idnr])
            l["abgeholt"] = True
            with open(self.ablage(l["ticket"] + ".json"), "w", encoding="utf-8") as d:
                json.dump(l, d, ensure_ascii=False)
        return list(elemente.values())


def element(idnr, m):
    """One ELStAM element in the form Lohnsteuerkarte.lesen reads."""
    faktor = " faktor='%s'" % esc(m["faktor"]) if m.get("faktor") else ""
    freibetrag = "".join(" %s='%s'" % (k, esc(v)) for k, v in m.get("freibetrag", {}).items())
    return ("<ELStAM idnr='%s' gueltig_ab='%s'><Steuerklasse%s>%s</Steuerklasse><Kinder>%s</Kinder>"
            "<Kirchensteuerabzug konfession='%s' ehegkonfession='%s'/>%s</ELStAM>"
            % (esc(idnr), esc(m.get("gueltig_ab", "")), faktor, esc(str(m.get("steuerklasse", 1))), esc(m.get("kinder", "0")),
               esc(m.get("konfession", "--")), esc(m.get("ehegkonfession", "")),
               "<Steuerfreibetrag%s/>" % freibetrag if freibetrag else ""))


def protokoll(lieferung):
    """The processing protocol of a delivery: every Nutzdatenblock needs a NutzdatenTicket, an
    Empfaenger and non-empty Nutzdaten."""
    bloecke, fehler = list(ET.fromstring("<Teil>%s</Teil>" % lieferung["datenteil"]).iter("Nutzdatenblock")), []
    for i, b in enumerate(bloecke):
        fehlt = [n for n in ("NutzdatenHeader/NutzdatenTicket", "NutzdatenHeader/Empfaenger", "Nutzdaten")
                 if b.find(n) is None or (n == "Nutzdaten" and len(b.find(n)) == 0)]
        if fehlt:
            fehler.append("<Nutzdatenblock nr='%d'><NdSFehler xmlns=''>Nutzdatenblock %d: es fehlt %s</NdSFehler></Nutzdatenblock>"
                          % (i + 1, i + 1, ", ".join(fehlt)))
    if not bloecke:
        fehler.append("<Nutzdatenblock><NdSFehler xmlns=''>Kein Nutzdatenblock in der Datenlieferung</NdSFehler></Nutzdatenblock>")
    text = ("Datenlieferung ok" if not fehler else
            "Datenlieferung konnte gar nicht verarbeitet werden - alle Nutzdatenblöcke fehlerhaft."
            if len(fehler) >= len(bloecke) else "Datenlieferung teilweise fehlerhaft")
    return ("<Protokoll xmlns='http://www.elsterfachmethodik.de/protokollverfahren/version6/XMLSchema'>"
            "<DatenTeil text='%s' transferticket='%s' bloecke='%d'>%s</DatenTeil></Protokoll>"
            % (esc(text), lieferung["ticket"], len(bloecke), "".join(fehler)))


if __name__ == "__main__":
    standin.starte(Handler, 8081, ("daten", "/tmp/elster"))
