#!/usr/bin/python3
"""Stand-in for the download servers that Kkassen.download() and Target.getVersionsdatumServer()
reach: the maker's web server (KkSaetze.xml as zip, the download page with the program's
version date) and the ITSG server of the health funds' contribution-rate file (Beitragssatzdatei).

Both rate files are built on every request from the funds and rates in the --kassen file (JSON,
see kassen.json beside this file), in the XML shapes that the program reads:
  /kksaetze.aspx, /cgi-bin/redirect.cgi           zip with KkSaetze.xml (Kkassen.Intern.KK[])
  /Downloads/Beitragssatzdatei.aspx, /KkSaetze_Ges.zip
                                                  zip with KkSaetze_ges.xml (Beitragssatzdatei:
                                                  EBS, UME, KIBS)
  /download/download.html                         page with the version date between the
                                                  DATUM ANFANG/ENDE markers

Start: python3 stubs/download/download.py --port 8083 --kassen stubs/download/kassen.json
(port 0: a free one; the first line printed is "port N").
"""
import datetime, io, json, os, sys, zipfile
from xml.sax.saxutils import escape
sys.path.insert(0, os.path.dirname(os.path.dirname(os.path.abspath(__file__))))
import standin


def monat(datum):  # "2025-01-01" -> "01/2025"
    return datum[5:7] + "/" + datum[0:4]


def umlagesaetze(u):
    """U1 rates highest first into u11..u14, the highest U2 rate into u2 (as ToUmlage does)."""
    u1 = sorted(u.get("U1", []), key=lambda s: float(s[0].replace(",", ".")), reverse=True)[:4]
    u2 = sorted(u.get("U2", []), key=lambda s: float(s[0].replace(",", ".")), reverse=True)[:1]
    felder = [("u1%d" % (i + 1), "e1%d" % (i + 1), s) for i, s in enumerate(u1)] + [("u2", "e2", s) for s in u2]
    return "".join("<%s>%s</%s><%s>%s</%s>" % (u, s[0], u, e, s[1], e) for u, e, s in felder)


def kksaetze(d):
    kassen = []
    for k in d["kassen"]:
        zusatz = {z["ab"]: z["satz"] for z in k.get("zusatzbeitrag", [])}
        saetze = "".join("<Satz><datum>%s</datum><allg>%s</allg><erm>%s</erm><erh>%s</erh><kvauf>%s</kvauf></Satz>"
                         % (monat(b["ab"]), b["allgemein"], b["ermaessigt"], b["allgemein"],
                            ([z for a, z in sorted(zusatz.items()) if a <= b["ab"]] or [""])[-1])
                         for b in d["beitragssaetze"])
        umlagen = "".join("<Umlage><datum>%s</datum>%s</Umlage>" % (monat(u["ab"]), umlagesaetze(u))
                          for u in k.get("umlagen", []))
        kassen.append("<KK><bn>%s</bn><name>%s</name><adresse><name>%s</name><strasse>%s</strasse><plz>%s</plz>"
                      "<ort>%s</ort></adresse><type>%s</type><physEmpf>%s</physEmpf><wtl>%s</wtl><mail>%s</mail>"
                      "<saetze>%s</saetze><umlageSaetze>%s</umlageSaetze></KK>"
                      % (tuple(escape(k.get(f, "")) for f in ("bn", "name", "name", "strasse", "plz", "ort", "type",
                                                             "physEmpf", "wtl", "mail")) + (saetze, umlagen)))
    return ('<?xml version="1.0" encoding="utf-8"?><ArrayOfKK xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance">'
            "%s</ArrayOfKK>" % "".join(kassen))


def beitragssatzdatei(d):
    heute = datetime.date.today().isoformat()
    ebs = "".join('<EBS gueltig_ab="%s" letzte_aenderung="%s"><Allgemein>%s</Allgemein><Ermaessigt>%s</Ermaessigt>'
                  "<Zusatzbeitrag>%s</Zusatzbeitrag><DZBAN>%s</DZBAN></EBS>"
                  % (b["ab"], heute, b["allgemein"], b["ermaessigt"], b["zusatzbeitrag"], b["zusatzbeitrag"])
                  for b in d["beitragssaetze"])
    ume = kibs = ""
    for k in d["kassen"]:
        for u in k.get("umlagen", []):
            saetze = [("U1_%d" % (i + 1), s) for i, s in enumerate(u.get("U1", []))] + \
                     [("U2_%d" % (i + 1), s) for i, s in enumerate(u.get("U2", []))]
            ume += '<UME bn="%s" gueltig_ab="%s" letzte_aenderung="%s">%s</UME>' % (k["bn"], u["ab"], heute, "".join(
                '<Umlagesatz id="%s"><Erstattungssatz>%s</Erstattungssatz><BBG_U1_U2_Mutterschaft>1'
                "</BBG_U1_U2_Mutterschaft><Beitragssatz>%s</Beitragssatz><Erstattung_Beitrag_TP>1"
                "</Erstattung_Beitrag_TP></Umlagesatz>" % (i, s[1], s[0]) for i, s in saetze))
        kibs += "".join('<KIBS bn="%s" letzte_aenderung="%s"><Beitragssatz>%s</Beitragssatz><AG_gueltig_ab>%s'
                        "</AG_gueltig_ab></KIBS>" % (k["bn"], heute, z["satz"], z["ab"]) for z in k.get("zusatzbeitrag", []))
    return ('<?xml version="1.0" encoding="utf-8"?><Beitragssatzdatei xmlns="http://www.gkv-ag.de/beitragssatz" '
            'logische_version="5"><HDR><Ersteller>Stand-in</Ersteller><XML_Datei><Dateiname>KkSaetze_ges.xml</Dateiname>'
            "<Datum>%s</Datum><Uhrzeit>00:00:00</Uhrzeit></XML_Datei></HDR>%s%s%s</Beitragssatzdatei>"
            % (heute, ebs, ume, kibs))


def gezippt(name, text):
    puffer = io.BytesIO()
    with zipfile.ZipFile(puffer, "w", zipfile.ZIP_DEFLATED) as z:
        z.writestr(name, text.encode("utf-8"))
    return puffer.getvalue()


class Handler(standin.Handler):
    def do_GET(self):
        with open(self.server.kassen, encoding="utf-8") as f:
            d = json.load(f)
        pfad = self.path.partition("?")[0]
        if pfad in ("/kksaetze.aspx", "/cgi-bin/redirect.cgi"):
            typ, body = "application/zip", gezippt("KkSaetze.xml", kksaetze(d))
        elif pfad in ("/Downloads/Beitragssatzdatei.aspx", "/KkSaetze_Ges.zip"):
            typ, body = "application/zip", gezippt("KkSaetze_ges.xml", beitragssatzdatei(d))
        elif pfad == "/download/download.html":
            typ = "text/html"
            body = ("<html><body><p>Aktuelle Programmversion vom <!-- DATUM ANFANG --><b>%s</b><!-- DATUM ENDE --></p>"
                    "</body></html>" % escape(d["versionsdatum"])).encode("ascii")
        else:
            return self.send_error(404)
        self.senden(body, typ)


if __name__ == "__main__":
    standin.starte(Handler, 8083, ("kassen", None))
