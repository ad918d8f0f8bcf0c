#!/usr/bin/python3
"""Stand-in for the maker's hotline FTP server, to which Hotline uploads client files (.sal) and
from which it downloads them again: a real FTP server (pyftpdlib, Debian package
python3-pyftpdlib) on loopback with one user whose home is the --daten folder; the hotline
folder httpdocs/hotline lies in it. Like the maker's server, NLST of a directory argument names
the entries with that argument in front ("hotline/12345"), as Hotline's callers expect.

Start: python3 stubs/hotline/ftp.py --port 2121 --daten /tmp/hotline --benutzer hotline --kennwort geheim
(port 0: a free one; the first line printed is "port N").
"""
import argparse, os
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer


class Handler(FTPHandler):
    def ftp_NLST(self, path):
        vor = os.path.relpath(path, self.fs.ftp2fs(self.fs.cwd))
        if vor == "." or not self.fs.isdir(path):
            return FTPHandler.ftp_NLST(self, path)
        namen = sorted(self.run_as_current_user(self.fs.listdir, path))
        self.push_dtp_data("".join("%s/%s\r\n" % (vor, n) for n in namen).encode("utf8"), cmd="NLST")
        return path


if __name__ == "__main__":
    a = argparse.ArgumentParser()
    a.add_argument("--port", type=int, default=2121)
    a.add_argument("--daten", default="/tmp/hotline")
    a.add_argument("--benutzer", default="hotline")
    a.add_argument("--kennwort", default="geheim")
    args = a.parse_args()
    os.makedirs(os.path.join(args.daten, "httpdocs", "hotline"), exist_ok=True)
    zugang = DummyAuthorizer()
    zugang.add_user(args.benutzer, args.kennwort, args.daten, perm="elradfmwMT")
    Handler.authorizer = zugang
    server = FTPServer(("127.0.0.1", args.port), Handler)
    print("port", server.address[1], flush=True)
    server.serve_forever()
