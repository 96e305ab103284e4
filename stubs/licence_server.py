#!/usr/bin/env python3
"""Stand-in for the licence server, which can't be had here. Not the real server.

Answers only what watermarkit asks, on 127.0.0.1:
  /          HEAD and GET, 200 (the program's "is the server there" check)
  /register  always refuses a product key: response code 900, no days
  /trial     no trial days left: <days_left>0</days_left>
  /version   the latest version, named on the command line
Usage: python3 licence_server.py [--port 8470] [--version 1.0.0]
"""
import argparse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit

ANSWERS = {
    "/register": "<response><response_code>900</response_code>"
                 "<response_text>The product key is not valid.</response_text>"
                 "<daysremaining></daysremaining></response>",
    "/trial": "<response><days_left>0</days_left></response>",
}


class Handler(BaseHTTPRequestHandler):
    def answer(self, with_body):
        path = urlsplit(self.path).path
        if path == "/":
            body = "licence server stand-in"
        elif path == "/version":
            body = "<response><version>%s</version></response>" % self.server.latest_version
        elif path in ANSWERS:
            body = ANSWERS[path]
        else:
            self.send_error(404)
            return
        data = body.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        if with_body:
            self.wfile.write(data)

    def do_HEAD(self):
        self.answer(False)

    def do_GET(self):
        self.answer(True)

    def log_message(self, fmt, *args):
        print("%s %s" % (self.command, self.path), flush=True)


def main():
    parser = argparse.ArgumentParser(description="watermarkit licence server stand-in")
    parser.add_argument("--port", type=int, default=8470)
    parser.add_argument("--version", default="1.0.0", help="latest version to report")
    args = parser.parse_args()
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    server.latest_version = args.version
    print("licence server stand-in on 127.0.0.1:%d" % args.port, flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
