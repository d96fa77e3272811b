#!/usr/bin/env python3
"""Stand-in for the licence server, written from the program's callers (CommClient posts the
capability request bytes to http://127.0.0.1:7070/request). It listens on 127.0.0.1 only and
ALWAYS refuses: every POST to /request gets HTTP 403 with a short text body, any other path 404,
any other method 405. Nothing is ever granted. Each request's size is logged to stdout."""
import sys
import time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

HOST = "127.0.0.1"
PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 7070
PATH = "/request"
MAX_BODY = 16 * 1024 * 1024


class Refuser(BaseHTTPRequestHandler):
    server_version = "LicenceServerStandIn/1"
    protocol_version = "HTTP/1.1"

    def _answer(self, status, text):
        body = (text + "\n").encode()
        self.send_response(status)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.send_header("Connection", "close")
        self.end_headers()
        self.wfile.write(body)
        self.wfile.flush()
        self.close_connection = True

    def _log(self, size, status):
        print(f"{time.strftime('%Y-%m-%d %H:%M:%S')} {self.command} {self.path} "
              f"{size} bytes -> {status}", flush=True)

    def do_POST(self):
        try:
            size = int(self.headers.get("Content-Length") or 0)
        except ValueError:
            size = 0
        size = max(0, min(size, MAX_BODY))
        remaining = size
        while remaining > 0:
            chunk = self.rfile.read(min(remaining, 65536))
            if not chunk:
                break
            remaining -= len(chunk)
        if self.path.split("?", 1)[0] != PATH:
            self._log(size, 404)
            return self._answer(404, "not found")
        self._log(size, 403)
        self._answer(403, "licence request refused by the stand-in licence server")

    def _not_allowed(self):
        self._log(0, 405)
        self._answer(405, "only POST " + PATH)

    do_GET = do_PUT = do_DELETE = do_HEAD = do_PATCH = _not_allowed

    def log_message(self, fmt, *args):  # keep stdout to one line per request
        pass


if __name__ == "__main__":
    httpd = ThreadingHTTPServer((HOST, PORT), Refuser)
    print(f"licence server stand-in: refusing every request on http://{HOST}:{PORT}{PATH}", flush=True)
    try:
        httpd.serve_forever()
    except KeyboardInterrupt:
        pass
