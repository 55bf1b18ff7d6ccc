#!/usr/bin/env python3
"""スタンドイン: ライセンスサーバー (常に認証を拒否する)。

REC は http_proxy 経由でここに問い合わせる。どの要求にも、決して一致しないハッシュと、
コマンド行で指定された制限時間(秒、省略時 60)を返す。

    python3 stubs/auth_server.py PORT [LIMIT]
"""
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer

LIMIT = int(sys.argv[2]) if len(sys.argv) > 2 else 60


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        body = f"<Auth><hash>refused</hash><limit>{LIMIT}</limit></Auth>".encode()
        self.send_response(200)
        self.send_header("Content-Type", "text/xml")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, format, *args):
        sys.stderr.write(f"auth_server: {self.requestline}\n")


HTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
