#!/usr/bin/env python3
"""A plain stand-in for the AMap driving-route endpoint (/v3/direction/driving), for runs with no internet.

python3 stubs/amap.py CMD ARGS... serves it on a free 127.0.0.1 port as an HTTP proxy, runs CMD with
HTTP_PROXY pointing there (NuGet's restore reads only http_proxy, so it still goes direct), and exits
with CMD's status. Each answer is computed from the request: the "distance" of the one path is the
great-circle distance between origin and destination on a sphere of radius 6378137 m, in whole metres.
Only the fields that MapHelper's callers read are sent."""
import http.server, json, math, os, subprocess, sys, threading
from urllib.parse import parse_qs, urlsplit


def point(text):
    """(lng, lat) from "lng,lat" when both are numbers in range, else None."""
    try:
        lng, lat = (float(v) for v in text.split(","))
    except ValueError:
        return None
    return (lng, lat) if -180 <= lng <= 180 and -90 <= lat <= 90 else None


def distance(a, b):
    (lng1, lat1), (lng2, lat2) = (map(math.radians, p) for p in (a, b))
    h = math.sin((lat2 - lat1) / 2) ** 2 + math.cos(lat1) * math.cos(lat2) * math.sin((lng2 - lng1) / 2) ** 2
    return 2 * 6378137 * math.atan2(math.sqrt(h), math.sqrt(1 - h))


def answer(query):
    q = {k: v[-1] for k, v in parse_qs(query, keep_blank_values=True).items()}
    if not q.get("key"):
        return {"status": "0", "info": "INVALID_USER_KEY"}
    origin, destination = point(q.get("origin", "")), point(q.get("destination", ""))
    if origin is None or destination is None:
        return {"status": "0", "info": "INVALID_PARAMS"}
    path = {"distance": str(round(distance(origin, destination)))}
    route = {"origin": q["origin"], "destination": q["destination"], "paths": [path]}
    return {"status": "1", "info": "OK", "count": "1", "route": route}


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        if url.path != "/v3/direction/driving":
            self.send_error(404)
            return
        body = json.dumps(answer(url.query)).encode()
        self.send_response(200)
        self.send_header("Content-Type", "application/json;charset=UTF-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    server = http.server.ThreadingHTTPServer(("127.0.0.1", 0), Handler)
    threading.Thread(target=server.serve_forever, daemon=True).start()
    env = dict(os.environ, HTTP_PROXY=f"http://127.0.0.1:{server.server_port}")
    try:
        status = subprocess.run(sys.argv[1:], env=env).returncode
    finally:
        server.shutdown()
    sys.exit(status)
