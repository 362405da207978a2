#!/usr/bin/env python3
"""Stand-in for an AS2 trading partner (the remote AS2 server that As2Sender and obnoTo post to).

Listens on loopback only. Each POST is stored in --dir, decrypted with --key/--cert when it is an
S/MIME enveloped message, its S/MIME signature is verified with openssl, and the reply is an MDN
(multipart/report) whose Disposition (processed, or processed/error: ...) and Received-Content-MIC
are computed from the message received.

    python3 as2partner.py --port 4080 --dir /tmp/as2in [--key partner.key --cert partner.pem]
"""
import argparse, base64, email, hashlib, http.server, os, re, subprocess, tempfile, time

ARGS = None


def openssl(*args, data):
    """Runs openssl smime with data on stdin; returns (ok, stdout bytes)."""
    run = subprocess.run(["openssl", "smime", *args], input=data, capture_output=True)
    return run.returncode == 0, run.stdout


def canonical(data):
    return re.sub(rb"\r?\n", b"\r\n", data)


def mic_algorithm(headers, micalg):
    options = headers.get("Disposition-Notification-Options", "")
    wanted = re.search(r"signed-receipt-micalg\s*=\s*[^,;]*,\s*([\w-]+)", options, re.I)
    name = (wanted.group(1) if wanted else micalg or "sha1").lower()
    return {"sha-1": "sha1", "sha-256": "sha256", "sha-384": "sha384", "sha-512": "sha512"}.get(name, name)


def receive(headers, body):
    """Returns (disposition, mic, payload) for one received AS2 message."""
    prefix = b""
    wrapped = not re.match(rb"^[\w-]+:", body.lstrip()[:80])
    if wrapped:
        # the MIME headers came as HTTP headers: put the content type in front of the body
        prefix = ("Content-Type: %s\r\n\r\n" % headers.get("Content-Type", "application/octet-stream")).encode()
    message = (prefix + body).lstrip()
    content_type = email.message_from_bytes(message.split(b"\n\n")[0].split(b"\r\n\r\n")[0] + b"\r\n\r\n").get("Content-Type", "")
    if "pkcs7-mime" in content_type.lower() and "enveloped" in content_type.lower():
        if not ARGS.key:
            return "processed/error: decryption-failed", None, b""
        ok, decrypted = openssl("-decrypt", "-inkey", ARGS.key, "-recip", ARGS.cert, data=message)
        if not ok and wrapped:
            # the MIME headers came as HTTP headers: the body may be the enveloped data as binary DER
            ok, decrypted = openssl("-decrypt", "-inform", "DER", "-inkey", ARGS.key, "-recip", ARGS.cert, data=body)
        message = decrypted
        if not ok:
            return "processed/error: decryption-failed", None, b""
        content_type = email.message_from_bytes(message).get("Content-Type", "")
    micalg = None
    boundary = re.search(r'boundary="?([^";]+)"?', content_type)
    if "multipart/signed" in content_type.lower() and boundary:
        micalg = re.search(r'micalg="?([\w-]+)', content_type)
        micalg = micalg.group(1) if micalg else None
        marker = b"--" + boundary.group(1).encode()
        signed = message.split(marker)[1]
        signed = signed[2:] if signed.startswith(b"\r\n") else signed[1:]
        signed = canonical(signed)[:-2]
        ok, payload = openssl("-verify", "-noverify", data=message)
        disposition = "processed" if ok else "processed/error: authentication-failed"
    else:
        payload = message[len(prefix):] if message.startswith(prefix) else message
        signed, disposition = canonical(message), "processed"
    algorithm = mic_algorithm(headers, micalg)
    mic = base64.b64encode(hashlib.new(algorithm, signed).digest()).decode() + ", " + algorithm
    return disposition, mic, payload


class Handler(http.server.BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        name = os.path.join(ARGS.dir, "%d" % time.time_ns())
        with open(name + ".as2", "wb") as f:
            f.write(body)
        disposition, mic, payload = receive(self.headers, body)
        with open(name + ".payload", "wb") as f:
            f.write(payload)
        answer(self, disposition, mic)


def answer(handler, disposition, mic):
    """Replies to the AS2 message the handler read with an MDN."""
    me, sender = handler.headers.get("AS2-To", ""), handler.headers.get("AS2-From", "")
    text = "The message %s from %s to %s: %s.\r\n" % (handler.headers.get("Message-ID", ""), sender, me, disposition)
    report = ["--MDNBoundary", "Content-Type: text/plain", "", text,
              "--MDNBoundary", "Content-Type: message/disposition-notification", "",
              "Reporting-UA: AS2 stand-in", "Original-Recipient: rfc822; " + me,
              "Final-Recipient: rfc822; " + me, "Original-Message-ID: " + handler.headers.get("Message-ID", "")]
    if mic:
        report.append("Received-Content-MIC: " + mic)
    report += ["Disposition: automatic-action/MDN-sent-automatically; " + disposition, "", "--MDNBoundary--", ""]
    data = "\r\n".join(report).encode()
    handler.send_response(200)
    handler.send_header("Content-Type", 'multipart/report; report-type=disposition-notification; boundary="MDNBoundary"')
    handler.send_header("AS2-From", me)
    handler.send_header("AS2-To", sender)
    handler.send_header("AS2-Version", "1.0")
    handler.send_header("Content-Length", str(len(data)))
    handler.end_headers()
    handler.wfile.write(data)


if __name__ == "__main__":
    parser = argparse.ArgumentParser()
    parser.add_argument("--port", type=int, default=4080)
    parser.add_argument("--dir", default=tempfile.gettempdir())
    parser.add_argument("--key")
    parser.add_argument("--cert")
    ARGS = parser.parse_args()
    os.makedirs(ARGS.dir, exist_ok=True)
    http.server.ThreadingHTTPServer(("127.0.0.1", ARGS.port), Handler).serve_forever()
