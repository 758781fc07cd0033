#!/usr/bin/env python3
"""Stand-in for the vendor's web server, run as the program's HTTP proxy.

Every error report posted to /er.php (whatever the host) is decoded, printed and added to the
log file; GET requests are answered with files from this folder's vendor-www/ (or --root).
Start the program with http_proxy=http://127.0.0.1:PORT so that its requests come here.
"""
import argparse, http.server, os, urllib.parse

parser = argparse.ArgumentParser()
parser.add_argument("--port", type=int, default=8080)
parser.add_argument("--log", default="error-reports.log")
parser.add_argument("--root", default=os.path.join(os.path.dirname(os.path.abspath(__file__)), "vendor-www"))
args = parser.parse_args()


class Handler(http.server.BaseHTTPRequestHandler):
    def answer(self, code, body):
        self.send_response(code)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8", "replace")
        if urllib.parse.urlsplit(self.path).path != "/er.php":
            return self.answer(404, b"not found")
        fields = urllib.parse.parse_qs(body)
        report = "r: %s\ne: %s\n\n" % (fields.get("r", [""])[0], fields.get("e", [""])[0])
        print(report, flush=True)
        with open(args.log, "a") as log:
            log.write(report)
        self.answer(200, b"ok")

    def do_GET(self):
        path = urllib.parse.urlsplit(self.path).path.lstrip("/") or "index.html"
        file = os.path.realpath(os.path.join(args.root, path))
        if not file.startswith(os.path.realpath(args.root)) or not os.path.isfile(file):
            return self.answer(404, b"not found")
        with open(file, "rb") as f:
            self.answer(200, f.read())


http.server.ThreadingHTTPServer(("127.0.0.1", args.port), Handler).serve_forever()
