#!/usr/bin/env python3
"""Stand-in for the web servers that the program's background jobs ask, on 127.0.0.1 only.

  GET .../ISBoxerVersionInfo.php?version=N&minor=M   the update check's answer: DIR/ISBoxerVersionInfo.xml
                                                      (the program's own version, so no update is offered)
  GET .../feeds/aggregate.zip                         the status bar feeds: a zip of the files in DIR/feeds,
                                                      made at each request
Anything else gets 404, and CONNECT (https through the proxy) 405. The program reaches it directly (appSettings
UpdateCheckURL) or as its HTTP proxy (system.net/defaultProxy, the request names the whole URL); both are served.

Usage: server.py [--port N] [--dir DIR] [--config EXE_CONFIG]... [--helper EXE_CONFIG PORT REMOTEPORT NAME]...
  --port 0 (the default) takes a free port. The first line printed is "listening on http://127.0.0.1:PORT",
  then one line per request.
  --config points a program config ("ISBoxer Toolkit.exe.config" beside the exe) at this server and machine:
  UpdateCheckURL and the HTTP proxy at this server, the Multiple Computer Helper's beacon at 127.0.0.1.
  --helper sets that config's helper port, the other helper's port and the announced name, so that two
  instances of the program on this machine find each other.
"""
import argparse, io, os, sys, zipfile
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        path = urlsplit(self.path).path
        if path.endswith('/ISBoxerVersionInfo.php'):
            with open(os.path.join(self.server.dir, 'ISBoxerVersionInfo.xml'), 'rb') as f:
                self.answer(f.read(), 'text/xml')
        elif path.endswith('/feeds/aggregate.zip'):
            self.answer(feeds_zip(os.path.join(self.server.dir, 'feeds')), 'application/zip')
        else:
            self.send_error(404)

    def do_CONNECT(self):
        self.send_error(405)

    def answer(self, body, kind):
        self.send_response(200)
        self.send_header('Content-Type', kind)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, format, *args):
        print(format % args, flush=True)


def feeds_zip(folder):
    data = io.BytesIO()
    with zipfile.ZipFile(data, 'w', zipfile.ZIP_DEFLATED) as z:
        for name in sorted(os.listdir(folder)):
            z.write(os.path.join(folder, name), name)
    return data.getvalue()


def point_config(path, url, helper=None):
    """Writes the settings named in the program's App.config into a copy of it, keeping its comments."""
    tree = ET.parse(path, ET.XMLParser(target=ET.TreeBuilder(insert_comments=True)))
    root = tree.getroot()
    settings = {'UpdateCheckURL': url + '/downloads/mods/ISBoxerVersionInfo.php',
                'MultiPCHelperBeaconAddress': '127.0.0.1'}
    if helper:
        settings.update(MultiPCHelperPort=helper[0], MultiPCHelperRemotePort=helper[1], MultiPCHelperName=helper[2])
    app = root.find('appSettings')
    if app is None:
        app = ET.SubElement(root, 'appSettings')
    for key, value in settings.items():
        add = app.find("add[@key='%s']" % key)
        if add is None:
            add = ET.SubElement(app, 'add', key=key)
        add.set('value', value)
    net = root.find('system.net')
    if net is not None:
        root.remove(net)
    proxy = ET.SubElement(ET.SubElement(ET.SubElement(root, 'system.net'), 'defaultProxy', enabled='true'), 'proxy')
    proxy.attrib.update(usesystemdefault='False', proxyaddress=url, bypassonlocal='False')
    if hasattr(ET, 'indent'):
        ET.indent(tree, '  ')
    # Mono reads no config whose XML declaration uses single quotes, so it is written by hand.
    with open(path, 'wb') as f:
        f.write(b'<?xml version="1.0" encoding="utf-8"?>\n')
        tree.write(f, encoding='utf-8', xml_declaration=False)


def main():
    here = os.path.dirname(os.path.abspath(__file__))
    ap = argparse.ArgumentParser(description='Stand-in update and feeds server on 127.0.0.1')
    ap.add_argument('--port', type=int, default=0)
    ap.add_argument('--dir', default=here, help='folder with ISBoxerVersionInfo.xml and feeds/')
    ap.add_argument('--config', action='append', default=[])
    ap.add_argument('--helper', action='append', default=[], nargs=4)
    args = ap.parse_args()
    server = ThreadingHTTPServer(('127.0.0.1', args.port), Handler)
    server.dir = args.dir
    url = 'http://127.0.0.1:%d' % server.server_address[1]
    for path in args.config:
        point_config(path, url)
    for helper in args.helper:
        point_config(helper[0], url, helper[1:])
    print('listening on ' + url, flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == '__main__':
    main()
