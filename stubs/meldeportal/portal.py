#!/usr/bin/python3
"""Stand-in for the SV-Meldeportal, the web portal in which SVSenden fills contribution statements
and SV reports through a browser (Selenium).

  /de/login                login with a certificate file (.pfx) and its PIN; without a file or
                           PIN the login page comes back with the reason
  /de/start                links to the forms "Beitragsnachweis" and "Meldung" (after login)
  /de/beitragsnachweis     the forms with the fields SVSenden fills; sending one checks the
  /de/meldung              company and fund numbers (8 digits) and appends it to
                           <daten>/eingang.jsonl, then shows the receipt

Start: python3 stubs/meldeportal/portal.py --port 8085 --daten /tmp/meldeportal   (port 0: a free
one; the first line printed is "port N"). Setting SvMeldeportal = http://127.0.0.1:8085/de/login.
"""
import email.parser, email.policy, html, json, os, re, sys, uuid, urllib.parse
sys.path.insert(0, os.path.dirname(os.path.dirname(os.path.abspath(__file__))))
import standin

FORMULARE = {
    "beitragsnachweis": ("Beitragsnachweis", "betriebsnummer krankenkasse zeitraumVon zeitraumBis rechtskreis bg1000 bg3000 "
                         "bg0100 bg0300 bg0500 bg2000 bg0010 bg0020 bg0001 bg6000 bgKvZb u1 u2 iu pauschsteuer fKvKv "
                         "fKvZb fKvPv erstattung"),
    "meldung": ("Meldung", "betriebsnummer meldegrund versicherungsnummer personalnummer name vorname geburtsdatum strasse "
                "plz ort krankenkasse personengruppe beitragsgruppe taetigkeit zeitraumVon zeitraumBis entgelt uvEntgelt uvStunden"),
}


def seite(titel, inhalt):
    return ("<!DOCTYPE html><html><head><meta charset='utf-8'><title>%s</title></head><body><h1>%s</h1>%s</body></html>"
            % (titel, titel, inhalt)).encode("utf-8")


class Handler(standin.Handler):
    def html(self, body, status=200, kopf=()):
        self.senden(body, "text/html; charset=utf-8", status, kopf)

    def angemeldet(self):
        m = re.search(r"sitzung=(\w+)", self.headers.get("Cookie", ""))
        return m and m.group(1) in self.server.sitzungen

    def anmeldeseite(self, grund=""):
        self.html(seite("SV-Meldeportal Anmeldung", "<p>%s</p><form method='post' action='/de/login' "
                          "enctype='multipart/form-data'>Zertifikat <input type='file' name='zertifikat'> PIN "
                          "<input type='password' name='pin'> <button type='submit'>Anmelden</button></form>"
                          % html.escape(grund)))

    def do_GET(self):
        pfad = self.path.partition("?")[0]
        if pfad == "/de/login" or not self.angemeldet():
            return self.anmeldeseite()
        if pfad == "/de/start":
            return self.html(seite("SV-Meldeportal", "".join("<p><a href='/de/%s'>%s</a></p>" % (k, v[0])
                                                                for k, v in FORMULARE.items())))
        name = pfad.rsplit("/", 1)[-1]
        if name not in FORMULARE:
            return self.html(seite("Nicht gefunden", ""), 404)
        titel, felder = FORMULARE[name]
        zeilen = "".join("<p>%s <input type='text' name='%s'></p>" % (f, f) for f in felder.split())
        if name == "beitragsnachweis":
            zeilen += "<p>Korrektur <input type='checkbox' name='korrektur' value='1'></p>"
        self.html(seite(titel, "<form method='post' action='/de/%s'>%s<button type='submit' id='senden'>Senden"
                                 "</button></form>" % (name, zeilen)))

    def do_POST(self):
        daten = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        pfad = self.path.partition("?")[0]
        if pfad == "/de/login":
            teile = email.parser.BytesParser(policy=email.policy.HTTP).parsebytes(
                b"Content-Type: " + self.headers["Content-Type"].encode() + b"\r\n\r\n" + daten)
            felder = {t.get_param("name", header="content-disposition"): t.get_payload(decode=True) for t in teile.iter_parts()}
            if not felder.get("zertifikat"):
                return self.anmeldeseite("Kein Zertifikat angegeben.")
            if not felder.get("pin"):
                return self.anmeldeseite("Keine PIN angegeben.")
            sitzung = uuid.uuid4().hex
            self.server.sitzungen.add(sitzung)
            return self.html(b"", 303, [("Location", "/de/start"), ("Set-Cookie", "sitzung=%s; Path=/" % sitzung)])
        name = pfad.rsplit("/", 1)[-1]
        if not self.angemeldet() or name not in FORMULARE:
            return self.anmeldeseite("Bitte anmelden.")
        werte = {k: v[0] for k, v in urllib.parse.parse_qs(daten.decode("utf-8"), keep_blank_values=True).items()}
        fehler = [f for f in ("betriebsnummer", "krankenkasse") if not re.fullmatch(r"\d{8}", werte.get(f, ""))]
        if fehler:
            return self.html(seite("Fehler", "<p>Ungültig: %s</p>" % ", ".join(fehler)))
        werte["formular"] = name
        with open(os.path.join(self.server.daten, "eingang.jsonl"), "a", encoding="utf-8") as f:
            f.write(json.dumps(werte, ensure_ascii=False) + "\n")
        self.html(seite("Eingangsbestätigung", "<p>%s für %s eingegangen.</p>"
                          % (FORMULARE[name][0], html.escape(werte["krankenkasse"]))))


if __name__ == "__main__":
    standin.starte(Handler, 8085, ("daten", "/tmp/meldeportal"), sitzungen=set())
