#!/usr/bin/env python3
"""Stand-in for the remote weather service and the remote stock quote service, on 127.0.0.1.

GET /weather/<city code>   the city's forecast from weather.txt, a day a line: date, weather,
                           temperature and wind, separated by tabs; the days count from today.
                           A city code that weather.txt does not hold answers 404.
GET /quotes?codes=a,b,...  a line for each known code: code, name, current price and change
                           (price less the last close), separated by tabs, from stocks.txt;
                           unknown codes are left out. stocks.txt is read at each request, so a
                           tester edits a price there to move it.
Usage: services.py [port [weather file [stocks file]]]   (defaults: 8701 and the files beside it)
"""
import datetime
import os
import sys
import urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

HERE = os.path.dirname(os.path.abspath(__file__))
PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 8701
WEATHER = sys.argv[2] if len(sys.argv) > 2 else os.path.join(HERE, "weather.txt")
STOCKS = sys.argv[3] if len(sys.argv) > 3 else os.path.join(HERE, "stocks.txt")


def records(path, width):
    with open(path, encoding="utf-8") as f:
        for line in f:
            fields = line.rstrip("\n").split("\t")
            if len(fields) == width:
                yield fields


def forecast(city):
    today = datetime.date.today()
    return [[(today + datetime.timedelta(days=int(day))).isoformat(), weather, temperature, wind]
            for code, day, weather, temperature, wind in records(WEATHER, 5) if code == city]


def quotes(codes):
    known = {code: (name, price, close) for code, name, price, close in records(STOCKS, 4)}
    return [[code, known[code][0], known[code][1], "%+.2f" % (float(known[code][1]) - float(known[code][2]))]
            for code in codes if code in known]


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urllib.parse.urlparse(self.path)
        if url.path.startswith("/weather/"):
            lines = forecast(urllib.parse.unquote(url.path[len("/weather/"):]))
        elif url.path == "/quotes":
            codes = urllib.parse.parse_qs(url.query).get("codes", [""])[0]
            lines = quotes([code for code in codes.split(",") if code])
        else:
            lines = None
        if not lines and url.path != "/quotes":
            self.send_error(404)
            return
        body = "".join("\t".join(fields) + "\n" for fields in lines).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, fmt, *args):
        sys.stderr.write("services stand-in: " + fmt % args + "\n")


ThreadingHTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
