#!/usr/bin/env python3
"""Stand-in for the consultation server (会诊服务器), for running and testing NortaLix here.

It serves only what the program calls, TalkToServer.AddUpload: POST /upload with the form fields
huizhen_id and upload_file_name. It records the upload with an id of its own, create and update
time and progress 0, prints the record, and replies with it as a Message<Upload>
({"status", "message", "result"}). A request that lacks either value gets status 400 and no record.

    python3 stubs/consultation_server.py PORT
"""
import json
import sys
import time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs

uploads = []


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8")
        form = parse_qs(body)
        huizhen_id = form.get("huizhen_id", [""])[0]
        file_name = form.get("upload_file_name", [""])[0]
        if self.path != "/upload":
            return self.reply(404, {"status": "404", "message": "not found", "result": None})
        if not huizhen_id or not file_name:
            return self.reply(400, {"status": "400", "message": "huizhen_id and upload_file_name are required", "result": None})
        now = time.strftime("%Y-%m-%d %H:%M:%S")
        record = {"id": str(len(uploads) + 1), "huizhen_id": huizhen_id, "upload_file_name": file_name,
                  "create_time": now, "update_time": now, "upload_progress": "0"}
        uploads.append(record)
        print(json.dumps(record, ensure_ascii=False), flush=True)
        self.reply(200, {"status": "200", "message": "ok", "result": record})

    def reply(self, code, message):
        data = json.dumps(message, ensure_ascii=False).encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
