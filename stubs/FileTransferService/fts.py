#!/usr/bin/python3
"""Stand-in for the file transfer web service (SOAP, FileTransferService.asmx) through which
Meldearchiv2 hands SV reports (DEÜV) and contribution statements to the health-insurance data
exchange (ITSG).

SaveDocument(docbinaryarray, folder, docname) stores the document as <daten>/<folder>/<docname>.
From the Übermittlung inside it, the order record goes to <Dateiname>.auf and the data record,
decrypted with this service's key (server_key.pem beside this file; its certificate is
SyroZa/Resources/server_pub.pem) by openssl, to <Dateiname>. A document whose data record
does not decrypt is refused with a SOAP fault.

Start: python3 stubs/FileTransferService/fts.py --port 8082 --daten /tmp/fts   (port 0: a free
one; the first line printed is "port N").
"""
import base64, os, re, subprocess, sys
import xml.etree.ElementTree as ET
sys.path.insert(0, os.path.dirname(os.path.dirname(os.path.abspath(__file__))))
import standin

TNS = "{http://tempuri.org/}"
SCHLUESSEL = os.path.join(os.path.dirname(os.path.abspath(__file__)), "server_key.pem")


def antwort(inhalt):
    return ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/">'
            "<soap:Body>%s</soap:Body></soap:Envelope>" % inhalt).encode("utf-8")


def ablegen(daten, folder, docname, dokument):
    ordner = os.path.join(daten, os.path.basename(folder))
    os.makedirs(ordner, exist_ok=True)
    with open(os.path.join(ordner, os.path.basename(docname)), "wb") as f:
        f.write(dokument)
    text = dokument.decode("cp1252")
    for teil in ("Auftragssatz", "Datensatz"):
        m = re.search(r"<%s><Dateiname>(.*?)</Dateiname>.*?<Dateiinhalt>(.*?)</Dateiinhalt>" % teil, text, re.S)
        if not m:
            raise ValueError("Übermittlung ohne " + teil)
        name = os.path.basename(m.group(1))
        if teil == "Auftragssatz":
            inhalt = m.group(2).encode("cp1252")
            name += "" if name.endswith(".auf") else ".auf"
        else:
            p = subprocess.run(["openssl", "cms", "-decrypt", "-inform", "DER", "-inkey", SCHLUESSEL],
                               input=base64.b64decode(m.group(2)), capture_output=True)
            if p.returncode:
                raise ValueError("Datensatz nicht entschlüsselbar: " + p.stderr.decode(errors="replace"))
            inhalt = p.stdout
            if inhalt[:1] == b"\x04":  # as on Windows, the content was enveloped as a DER OCTET STRING
                n = inhalt[1] & 0x7F if inhalt[1] & 0x80 else 0
                laenge = int.from_bytes(inhalt[2:2 + n], "big") if n else inhalt[1]
                if laenge == len(inhalt) - 2 - n:
                    inhalt = inhalt[2 + n:]
        with open(os.path.join(ordner, name), "wb") as f:
            f.write(inhalt)


class Handler(standin.Handler):
    def do_POST(self):
        try:
            umschlag = ET.fromstring(self.rfile.read(int(self.headers.get("Content-Length", 0))))
            aufruf = umschlag.find(".//" + TNS + "SaveDocument")
            ablegen(self.server.daten, aufruf.findtext(TNS + "folder") or "", aufruf.findtext(TNS + "docname"),
                    base64.b64decode(aufruf.findtext(TNS + "docbinaryarray") or ""))
            status, body = 200, antwort('<SaveDocumentResponse xmlns="http://tempuri.org/"/>')
        except Exception as e:
            status, body = 500, antwort("<soap:Fault><faultcode>soap:Server</faultcode><faultstring>%s</faultstring>"
                                        "</soap:Fault>" % str(e).replace("&", "&amp;").replace("<", "&lt;"))
        self.senden(body, "text/xml; charset=utf-8", status)


if __name__ == "__main__":
    standin.starte(Handler, 8082, ("daten", "/tmp/fts"))
