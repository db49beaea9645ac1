#!/usr/bin/env python3
"""Stand-in for the finance web sites and the Discord webhook that the program calls at fixed
URLs. No machine here reaches those sites, so this small server answers in their place.

It listens on 127.0.0.1 as an HTTP proxy: the program reaches it through http_proxy and
https_proxy, and the URLs in the code stay as they are. An https request arrives as CONNECT and
is answered over TLS with a certificate for the asked host, signed by the stand-in's own CA
(start.sh adds that CA to Mono's trust store).

Every answer is built from the request and from data: prices from a folder of price files in the
program's own format, page figures from figures.csv beside this file. Webhook posts are kept in
the state folder, one folder a post.

Usage: server.py PORT DATA_FOLDER STATE_FOLDER
"""
import csv
import datetime
import email.parser
import http.server
import os
import socketserver
import ssl
import subprocess
import sys
import threading
import time
import urllib.parse

HERE = os.path.dirname(os.path.abspath(__file__))
PORT = int(sys.argv[1])
DATA = sys.argv[2]
STATE = sys.argv[3]
CERTS = os.path.join(STATE, "certs")
WEBHOOK = os.path.join(STATE, "webhook")

cert_lock = threading.Lock()
post_lock = threading.Lock()


# ---------------------------------------------------------------- data


def price_rows(symbol):
    """Rows of the symbol's price file, oldest first, as (date, open, high, low, close, volume),
    or None when the data folder has no file for it."""
    name = symbol.lower().replace(".", "-") + ".us.txt"
    for folder, _, files in os.walk(DATA):
        if name in files:
            rows = []
            with open(os.path.join(folder, name)) as f:
                for line in f:
                    p = line.strip().split(",")
                    if len(p) > 8 and len(p[2]) == 8 and p[2].isdigit():
                        rows.append((datetime.datetime.strptime(p[2], "%Y%m%d").date(),
                                     p[4], p[5], p[6], p[7], int(p[8])))
            return rows
    return None


def figures(symbol):
    with open(os.path.join(HERE, "figures.csv")) as f:
        for row in csv.DictReader(f):
            if row["symbol"] == symbol.upper():
                return row
    return None


def fiscal_years():
    """The five fiscal years the page figures stand for: the last five whole years."""
    last = datetime.date.today().year - 1
    return list(range(last - 4, last + 1))


# ---------------------------------------------------------------- pages


def marketwatch_history(symbol, query):
    rows = price_rows(symbol)
    if rows is None:
        return 404, "text/html", "<html><body>Symbol not found</body></html>"
    start = datetime.datetime.strptime(query["startdate"][0][:10], "%m/%d/%Y").date()
    end = datetime.datetime.strptime(query["enddate"][0][:10], "%m/%d/%Y").date()
    out = ["Date,Open,High,Low,Close,Volume"]
    for d, o, h, l, c, v in reversed(rows):
        if start <= d <= end:
            out.append('%s,%s,%s,%s,%s,"%s"' % (d.strftime("%m/%d/%Y"), o, h, l, c, format(v, ",")))
    return 200, "text/csv", "\r\n".join(out) + "\r\n"


def marketwatch_financials(symbol):
    fig = figures(symbol)
    if fig is None:
        return 404, "text/html", "<html><body>Symbol not found</body></html>"

    def row(label, key, css=""):
        values = [fig["%s_%d" % (key, i)] for i in range(1, 6)] if key else ["-"] * 5
        cells = "".join("<td class=\"overflow__cell\">%s</td>" % v for v in values)
        return ("<tr class=\"table__row %s\"><td class=\"overflow__cell\">%s</td>%s"
                "<td><div class=\"chart\" data-chart-data=\"[%s]\"></div></td></tr>\n"
                % (css, label, cells, ",".join(values)))

    heads = "".join("<th scope=\"col\">%d</th>" % y for y in fiscal_years())
    return 200, "text/html", (
        "<html><head><title>%s Annual Income Statement</title></head><body>\n"
        "<h1>%s</h1>\n<table class=\"table\">\n"
        "<thead><tr><th scope=\"row\"><div>Fiscal year is January-December. All values USD.</div></th>"
        "%s<th>5-year trend</th></tr></thead>\n<tbody>\n%s%s%s%s</tbody></table></body></html>\n"
        % (symbol, fig["name"], heads,
           row("Sales/Revenue", "sales"),
           row("EPS (Basic)", "eps"),
           row("Basic Shares Outstanding", "shares"),
           row("EBITDA Growth", None, "ratio_EbitdaGrowth")))


def google_getprices(query):
    symbol = query["q"][0]
    names = {"d": "DATE", "o": "OPEN", "h": "HIGH", "l": "LOW", "c": "CLOSE", "v": "VOLUME"}
    fields = query.get("f", ["d,c,h,l,o,v"])[0].split(",")
    out = ["EXCHANGE%3DUS", "MARKET_OPEN_MINUTE=570", "MARKET_CLOSE_MINUTE=960",
           "INTERVAL=" + query.get("i", ["60"])[0],
           "COLUMNS=" + ",".join(names[f] for f in fields), "DATA=", "TIMEZONE_OFFSET=-300"]
    rows = price_rows(symbol)
    if rows:
        d, o, h, l, c, v = rows[-1]
        stamp = int(time.mktime(datetime.datetime(d.year, d.month, d.day, 9, 30).timetuple()))
        values = {"d": "a%d" % stamp, "o": o, "h": h, "l": l, "c": c, "v": str(v)}
        out.append(",".join(values[f] for f in fields))
    return 200, "text/plain", "\n".join(out) + "\n"


def finviz_quote(symbol):
    fig = figures(symbol)
    rows = price_rows(symbol)
    if fig is None or rows is None:
        return 404, "text/html", "<html><body>Ticker not found</body></html>"
    cells = [("Dividend", fig["dividend"]), ("Dividend %", "%.2f%%" % (100 * float(fig["dividend"]) / float(rows[-1][4]))),
             ("EPS next Y", fig["eps_next_y"]), ("EPS next 5Y", fig["eps_growth_5y"] + "%"),
             ("Sales past 5Y", fig["sales_growth_5y"] + "%"), ("Target Price", fig["target"]),
             ("Recom", fig["recom"]), ("Earnings", fig["earnings"]), ("Price", rows[-1][4])]
    table = "".join("<tr><td class=\"snapshot-td2-cp\">%s</td><td class=\"snapshot-td2\"><b>%s</b></td></tr>\n" % c
                    for c in cells)
    return 200, "text/html", ("<html><head><title>%s %s</title></head><body>\n"
                              "<table class=\"snapshot-table2\">\n%s</table></body></html>\n"
                              % (symbol.upper(), fig["name"], table))


def stooq_history(query):
    symbol = query["s"][0]
    if symbol.upper().endswith(".US"):
        symbol = symbol[:-3]
    rows = price_rows(symbol)
    if not rows:
        return 200, "text/plain", "No data"
    d1 = datetime.datetime.strptime(query["d1"][0], "%Y%m%d").date()
    d2 = datetime.datetime.strptime(query["d2"][0], "%Y%m%d").date()
    out = ["Date,Open,High,Low,Close,Volume"]
    for d, o, h, l, c, v in rows:
        if d1 <= d <= d2:
            out.append("%s,%s,%s,%s,%s,%d" % (d.isoformat(), o, h, l, c, v))
    return 200, "text/csv", "\r\n".join(out) + "\r\n"


def plain_page(symbol, what):
    fig = figures(symbol)
    rows = price_rows(symbol)
    if fig is None and rows is None:
        return 404, "text/html", "<html><body>No results for %s</body></html>" % symbol
    name = fig["name"] if fig else symbol
    body = "<p>Last close %s on %s</p>" % (rows[-1][4], rows[-1][0].isoformat()) if rows else ""
    return 200, "text/html", ("<html><head><title>%s %s</title></head><body><h1>%s %s</h1>%s</body></html>\n"
                              % (symbol, what, name, what, body))


def webhook(path, headers, body):
    parts = email.parser.BytesParser().parsebytes(
        b"Content-Type: " + headers["Content-Type"].encode() + b"\r\n\r\n" + body)
    if not parts.is_multipart():
        return 400, "application/json", '{"message": "Cannot send an empty message", "code": 50006}'
    with post_lock:
        folder = os.path.join(WEBHOOK, "%d-%s" % (len(os.listdir(WEBHOOK)) + 1, path.split("/")[3]))
        os.makedirs(folder)
    for part in parts.get_payload():
        name = part.get_param("name", header="content-disposition")
        filename = part.get_param("filename", header="content-disposition")
        data = part.get_payload(decode=True)
        with open(os.path.join(folder, os.path.basename(filename) if filename else name + ".txt"), "wb") as f:
            f.write(data)
    return 204, "text/plain", ""


def answer(method, host, target, headers, body):
    url = urllib.parse.urlsplit(target)
    host = (url.hostname or host).lower()
    path = url.path
    query = urllib.parse.parse_qs(url.query)
    parts = path.split("/")
    if method == "POST" and path.startswith("/api/webhooks/"):
        return webhook(path, headers, body)
    if host == "www.marketwatch.com" and path.startswith("/investing/stock/") and len(parts) > 4:
        if parts[4] == "downloaddatapartial":
            return marketwatch_history(parts[3], query)
        if parts[4] == "financials":
            return marketwatch_financials(parts[3])
    if host == "www.google.com" and path == "/finance/getprices":
        return google_getprices(query)
    if host == "finviz.com" and path == "/quote.ashx":
        return finviz_quote(query["t"][0])
    if host == "stooq.com" and path == "/q/d/l/":
        return stooq_history(query)
    if host == "financials.morningstar.com" and path == "/ratios/r.html":
        return plain_page(query["t"][0], "Key Ratios")
    if host == "finance.yahoo.com" and path in ("/q/p", "/q/h"):
        symbol, _, what = query["s"][0].partition(" ")
        return plain_page(symbol, what)
    return 404, "text/html", "<html><body>Not found</body></html>"


# ---------------------------------------------------------------- proxy


def certificate(host):
    """Key and certificate files for host, made once and signed by the stand-in's CA."""
    with cert_lock:
        crt = os.path.join(CERTS, host + ".pem")
        if not os.path.exists(crt):
            ext = os.path.join(CERTS, host + ".ext")
            csr = os.path.join(CERTS, host + ".csr")
            with open(ext, "w") as f:
                f.write("subjectAltName=DNS:%s\nbasicConstraints=CA:FALSE\nextendedKeyUsage=serverAuth\n" % host)
            subprocess.run(["openssl", "req", "-new", "-key", os.path.join(STATE, "host.key"), "-subj",
                            "/CN=" + host, "-out", csr], check=True, capture_output=True)
            subprocess.run(["openssl", "x509", "-req", "-in", csr, "-CA", os.path.join(STATE, "ca.pem"),
                            "-CAkey", os.path.join(STATE, "ca.key"), "-set_serial", str(int(time.time() * 1000)),
                            "-days", "365", "-extfile", ext, "-out", crt], check=True, capture_output=True)
        return crt, os.path.join(STATE, "host.key")


class Handler(http.server.BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"
    tunnel_host = ""

    def log_message(self, fmt, *args):
        sys.stderr.write("%s %s\n" % (self.tunnel_host, fmt % args))

    def do_CONNECT(self):
        host = self.path.rsplit(":", 1)[0]
        crt, key = certificate(host)
        context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
        context.load_cert_chain(crt, key)
        self.send_response(200, "Connection established")
        self.end_headers()
        self.wfile.flush()
        self.connection = context.wrap_socket(self.connection, server_side=True)
        self.rfile = self.connection.makefile("rb")
        self.wfile = self.connection.makefile("wb")
        self.tunnel_host = host
        self.close_connection = False
        while not self.close_connection:
            self.handle_one_request()

    def reply(self, method):
        length = int(self.headers.get("Content-Length") or 0)
        body = self.rfile.read(length) if length else b""
        try:
            status, ctype, text = answer(method, self.tunnel_host, self.path, self.headers, body)
        except (KeyError, ValueError, IndexError) as e:
            status, ctype, text = 400, "text/plain", "Bad request: %s" % e
        data = text.encode("iso-8859-1", "replace")
        self.send_response(status)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        if data:
            self.wfile.write(data)
        self.wfile.flush()

    def do_GET(self):
        self.reply("GET")

    def do_POST(self):
        self.reply("POST")


class Server(socketserver.ThreadingMixIn, http.server.HTTPServer):
    daemon_threads = True
    allow_reuse_address = True


if __name__ == "__main__":
    os.makedirs(CERTS, exist_ok=True)
    os.makedirs(WEBHOOK, exist_ok=True)
    Server(("127.0.0.1", PORT), Handler).serve_forever()
