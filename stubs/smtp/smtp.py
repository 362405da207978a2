#!/usr/bin/env python3
"""Stand-in for the mail server obnoTo sends ZUGFeRD invoices through (email.sendmail, SMTP).

Listens on loopback only and stores each message it is given, as it arrived, in --dir as
<time>_<n>.eml. It speaks the SMTP that a mail client needs: EHLO/HELO, AUTH PLAIN and LOGIN
(any user is taken), MAIL FROM, RCPT TO, DATA, RSET, NOOP, QUIT.

    python3 smtp.py --port 2525 --dir /tmp/mail
"""
import argparse, os, socketserver, time

ARGS = None


class Sitzung(socketserver.StreamRequestHandler):
    def antwort(self, text):
        self.wfile.write((text + "\r\n").encode())

    def handle(self):
        self.antwort("220 localhost obnoTo SMTP stand-in")
        empfaenger = []
        while True:
            zeile = self.rfile.readline()
            if not zeile:
                return
            befehl = zeile.decode("latin-1").strip()
            wort = befehl.split(" ")[0].upper()
            if wort == "EHLO":
                self.antwort("250-localhost")
                self.antwort("250 AUTH PLAIN LOGIN")
            elif wort == "HELO":
                self.antwort("250 localhost")
            elif wort == "AUTH":
                teile = befehl.split(" ")
                if teile[1].upper() == "LOGIN":
                    for frage in ("VXNlcm5hbWU6", "UGFzc3dvcmQ6"):  # Username:, Password:
                        self.antwort("334 " + frage)
                        self.rfile.readline()
                elif len(teile) < 3:
                    self.antwort("334 ")
                    self.rfile.readline()
                self.antwort("235 authenticated")
            elif wort == "MAIL":
                empfaenger = []
                self.antwort("250 OK")
            elif wort == "RCPT":
                empfaenger.append(befehl.split(":", 1)[1].strip())
                self.antwort("250 OK")
            elif wort == "DATA":
                self.antwort("354 end with <CRLF>.<CRLF>")
                daten = b""
                while True:
                    zeile = self.rfile.readline()
                    if zeile in (b".\r\n", b".\n", b""):
                        break
                    daten += zeile[1:] if zeile.startswith(b"..") else zeile
                speichern(daten)
                self.antwort("250 OK stored for " + ", ".join(empfaenger))
            elif wort in ("RSET", "NOOP"):
                self.antwort("250 OK")
            elif wort == "QUIT":
                self.antwort("221 bye")
                return
            else:
                self.antwort("502 not implemented")


def speichern(daten):
    os.makedirs(ARGS.dir, exist_ok=True)
    n = len(os.listdir(ARGS.dir)) + 1
    with open(os.path.join(ARGS.dir, "%s_%d.eml" % (time.strftime("%Y%m%d%H%M%S"), n)), "wb") as f:
        f.write(daten)


if __name__ == "__main__":
    parser = argparse.ArgumentParser()
    parser.add_argument("--port", type=int, default=2525)
    parser.add_argument("--dir", default="mail")
    ARGS = parser.parse_args()
    socketserver.ThreadingTCPServer.allow_reuse_address = True
    with socketserver.ThreadingTCPServer(("127.0.0.1", ARGS.port), Sitzung) as server:
        server.serve_forever()
