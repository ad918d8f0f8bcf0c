#!/usr/bin/python3
"""Stand-in for the maker's registration and update check (elster.aspx), which SvNet.updatePruefung
asks before a send. It always refuses: every request is logged to the --daten folder and answered
with a refusal, never with the "OK." that would let the send go on.

Start: python3 stubs/registrierung/registrierung.py --port 8084 --daten /tmp/registrierung
(port 0: a free one; the first line printed is "port N").
"""
import argparse, os, urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        pfad, _, abfrage = self.path.partition("?")
        sid = urllib.parse.parse_qs(abfrage).get("sid", [""])[0]
        with open(os.path.join(self.server.daten, "anfragen.txt"), "a") as f:
            f.write("%s %s\n" % (pfad, sid))
        body = b"Registrierung abgelehnt."
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == "__main__":
    a = argparse.ArgumentParser()
    a.add_argument("--port", type=int, default=8084)
    a.add_argument("--daten", default="/tmp/registrierung")
    args = a.parse_args()
    os.makedirs(args.daten, exist_ok=True)
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    server.daten = args.daten
    print("port", server.server_address[1], flush=True)
    server.serve_forever()
