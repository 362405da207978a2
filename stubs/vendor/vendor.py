#!/usr/bin/env python3
"""Stand-in for obnoToServer, the vendor server behind obnoTo's Program.oem() ([as2] oem in obnoto.ini).

Serves --dir over HTTP on loopback. A GET of a folder answers with an Apache-style directory listing,
one table row per file (the rows showData.download/dlliste and mdnfunc read at /obnoto/<as2id>/messages/
and /obnoto/<as2id>/cert/); a GET of a file answers with the file. A POST is an AS2 message, received as
stubs/as2partner does (decrypted with --key/--cert, signature verified, answered with an MDN); its content
goes into the mailbox /obnoto/<AS2-To>/messages/ under its file name, and a download receipt ("Download
erfolgreich" and the file names: obnoTo's done.txt) moves those files from the sender's mailbox into its
archive/. The licence part always refuses: no license.key is listed or handed out.

    python3 vendor.py --dir /tmp/vendor [--host 127.0.0.1] [--port 80] [--key server.key --cert server.pem]
"""
import argparse, email, html, http.server, os, re, sys, time, urllib.parse

sys.path.insert(0, os.path.join(os.path.dirname(os.path.abspath(__file__)), "..", "as2partner"))
import as2partner

ROW = ('<tr><td valign="top"><img src="/icons/unknown.gif" alt="[   ]"></td><td><a href="{0}">{1}</a></td>'
       '<td align="right">{2}  </td><td align="right">{3}</td><td>&nbsp;</td></tr>')


def mailbox(as2id):
    return os.path.join(ARGS.dir, "obnoto", os.path.basename(as2id.strip()), "messages")


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        path = urllib.parse.unquote(urllib.parse.urlsplit(self.path).path)
        local = os.path.normpath(os.path.join(ARGS.dir, path.lstrip("/")))
        if not local.startswith(os.path.abspath(ARGS.dir)) or not os.path.exists(local):
            return self.send_error(404)
        if os.path.basename(local).lower() == "license.key":
            return self.send_error(403, "Keine Lizenz")
        if os.path.isdir(local):
            rows = [ROW.format(urllib.parse.quote(name), html.escape(name),
                               time.strftime("%Y-%m-%d %H:%M", time.localtime(os.path.getmtime(os.path.join(local, name)))),
                               os.path.getsize(os.path.join(local, name)))
                    for name in sorted(os.listdir(local))
                    if os.path.isfile(os.path.join(local, name)) and name.lower() != "license.key"]
            data = ("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 3.2 Final//EN\">\n<html>\n <head>\n  <title>Index of %s</title>\n"
                    " </head>\n <body>\n<h1>Index of %s</h1>\n  <table>\n%s\n</table>\n</body></html>\n"
                    % (html.escape(path), html.escape(path), "\n".join(rows))).encode()
            content_type = "text/html;charset=UTF-8"
        else:
            with open(local, "rb") as f:
                data = f.read()
            content_type = "application/octet-stream"
        self.send_response(200)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        disposition, mic, payload = as2partner.receive(self.headers, body)
        name = re.search(r'filename="?([^";\r\n]+)', self.headers.get("Content-Disposition", ""))
        name = os.path.basename(name.group(1).replace("\\", "/")) if name else "%d.as2" % time.time_ns()
        if re.match(rb"(?i)(content-type|mime-version):", payload.lstrip()):
            # a MIME entity (as signed, or with the type put in front): its content goes to the mailbox
            payload = email.message_from_bytes(payload.lstrip()).get_payload(decode=True) or b""
        if disposition == "processed":
            receipt = payload.lstrip().removeprefix(b"\xef\xbb\xbf")  # obnoTo under Mono writes text with a BOM
            if receipt.startswith(b"Download erfolgreich"):
                sender = mailbox(self.headers.get("AS2-From", ""))
                os.makedirs(os.path.join(sender, "archive"), exist_ok=True)
                for line in receipt.decode("latin-1").splitlines()[1:]:
                    done = os.path.join(sender, os.path.basename(line.strip()))
                    if line.strip() and os.path.isfile(done):
                        os.replace(done, os.path.join(sender, "archive", os.path.basename(done)))
            else:
                os.makedirs(mailbox(self.headers.get("AS2-To", "")), exist_ok=True)
                with open(os.path.join(mailbox(self.headers.get("AS2-To", "")), name), "wb") as f:
                    f.write(payload)
        as2partner.answer(self, disposition, mic)


if __name__ == "__main__":
    parser = argparse.ArgumentParser()
    parser.add_argument("--dir", required=True)
    parser.add_argument("--host", default="127.0.0.1")
    parser.add_argument("--port", type=int, default=80)
    parser.add_argument("--key")
    parser.add_argument("--cert")
    ARGS = as2partner.ARGS = parser.parse_args()
    ARGS.dir = os.path.abspath(ARGS.dir)
    http.server.ThreadingHTTPServer((ARGS.host, ARGS.port), Handler).serve_forever()
