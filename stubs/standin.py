"""What the HTTP stand-ins in stubs/ share: sending an answer and starting on loopback.

Each stand-in puts this folder on its path (sys.path) and calls starte() from its main block; its
own start command stays "python3 stubs/<name>/<name>.py --port N ...".
"""
import argparse, os
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer


class Handler(BaseHTTPRequestHandler):
    def senden(self, body, typ, status=200, kopf=()):
        self.send_response(status)
        for k, v in kopf:
            self.send_header(k, v)
        self.send_header("Content-Type", typ)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


def starte(handler, port, *optionen, **felder):
    """--port (port 0: a free one) and each option (name, default; None: required) from the
    command line; the options and felder become attributes of the server, a --daten folder is
    created. Prints "port N" first, then serves on 127.0.0.1."""
    a = argparse.ArgumentParser()
    a.add_argument("--port", type=int, default=port)
    for name, vorgabe in optionen:
        a.add_argument("--" + name, default=vorgabe, required=vorgabe is None)
    args = a.parse_args()
    if getattr(args, "daten", None):
        os.makedirs(args.daten, exist_ok=True)
    server = ThreadingHTTPServer(("127.0.0.1", args.port), handler)
    for name, _ in optionen:
        setattr(server, name, getattr(args, name))
    for name, wert in felder.items():
        setattr(server, name, wert)
    print("port", server.server_address[1], flush=True)
    server.serve_forever()
