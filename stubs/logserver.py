# Plain stand-in for the game's log server: answers each GET with the page's name and the
# values read from its query, decoded. Python 3's standard library only.
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qsl, urlsplit


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        body = ' '.join([url.path.split('/')[-1]] + [k + '=' + v for k, v in parse_qsl(url.query)]).encode()
        self.send_response(200)
        self.end_headers()
        self.wfile.write(body)


HTTPServer(('127.0.0.1', 8765), Handler).serve_forever()
