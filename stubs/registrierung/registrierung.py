#!/usr/bin/python3
"""Stand-in for the maker's registration and update check (elster.aspx), which SvNet.updatePruefung
asks before a send. It always refuses: every request is logged to the --daten folder and answered
with a refusal, never with the "OK." that would let the send go on.

Start: python3 stubs/registrierung/registrierung.py --port 8084 --daten /tmp/registrierung
(port 0: a free one; the first line printed is "port N").
"""
import os, sys, urllib.parse
sys.path.insert(0, os.path.dirname(os.path.dirname(os.path.abspath(__file__))))
import standin


class Handler(standin.Handler):
    def do_GET(self):
        pfad, _, abfrage = self.path.partition("?")
        sid = urllib.parse.parse_qs(abfrage).get("sid", [""])[0]
        with open(os.path.join(self.server.daten, "anfragen.txt"), "a") as f:
            f.write("%s %s\n" % (pfad, sid))
        self.senden(b"Registrierung abgelehnt.", "text/plain")


if __name__ == "__main__":
    standin.starte(Handler, 8084, ("daten", "/tmp/registrierung"))
