#!/usr/bin/env python3
"""Stand-in for the Discord desktop program's local connection, which cannot be had here.

Listens on $XDG_RUNTIME_DIR/discord-ipc-0 (frames: little-endian int32 opcode, int32 length, then
JSON), answers the handshake with a READY dispatch and each SET_ACTIVITY with the activity it
carried, and prints one line for each activity it receives ("<client id> <activity JSON>") and for
each connection that closes ("<client id> closed")."""
import json, os, socketserver, struct, sys

PATH = os.path.join(os.environ.get("XDG_RUNTIME_DIR", "/tmp"), "discord-ipc-0")


class Connection(socketserver.StreamRequestHandler):
    def frame(self):
        try:
            header = self.rfile.read(8)
        except ConnectionResetError:  # a client that closes with a reply unread resets the connection
            return None, None
        if len(header) < 8:
            return None, None
        opcode, length = struct.unpack("<ii", header)
        return opcode, json.loads(self.rfile.read(length) or "null")

    def send(self, opcode, payload):
        data = json.dumps(payload).encode()
        self.wfile.write(struct.pack("<ii", opcode, len(data)) + data)
        self.wfile.flush()

    def handle(self):
        client = "?"
        while True:
            opcode, payload = self.frame()
            if opcode is None or opcode == 2:  # end of stream or CLOSE
                break
            if opcode == 0:  # HANDSHAKE
                client = payload.get("client_id", "?")
                self.send(1, {"cmd": "DISPATCH", "evt": "READY", "data": {
                    "v": 1, "config": {"cdn_host": "cdn.discordapp.com", "api_endpoint": "//discord.com/api",
                                       "environment": "production"},
                    "user": {"id": "1", "username": "stand-in", "discriminator": "0000", "avatar": None}}})
            elif opcode == 3:  # PING
                self.send(4, payload)
            elif opcode == 1 and payload.get("cmd") == "SET_ACTIVITY":
                activity = payload.get("args", {}).get("activity")
                print(client, json.dumps(activity, sort_keys=True), flush=True)
                self.send(1, {"cmd": "SET_ACTIVITY", "evt": None, "nonce": payload.get("nonce"), "data": activity})
        print(client, "closed", flush=True)


class Server(socketserver.ThreadingMixIn, socketserver.UnixStreamServer):
    daemon_threads = True


if __name__ == "__main__":
    if os.path.exists(PATH):
        os.remove(PATH)
    os.makedirs(os.path.dirname(PATH), exist_ok=True)
    print("listening on", PATH, flush=True)
    Server(PATH, Connection).serve_forever()
