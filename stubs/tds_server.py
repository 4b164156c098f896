"""A stand-in for SQL Server, for trying and testing the site on this machine: it speaks the
part of TDS 7.4 that Mono's SqlClient needs (PRELOGIN without encryption, LOGIN7 with any SQL
login, SQL_BATCH) and hands each batch to an in-memory SQLite database seeded from a .sql file.
Usage: python3 tds_server.py PORT SEED.sql  (listens on 127.0.0.1 only)"""
import socketserver, sqlite3, struct, sys, threading

ENCRYPT_NOT_SUP = 2
DONE_ERROR, DONE_COUNT = 0x02, 0x10
COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])


def b_varchar(text):
    return bytes([len(text)]) + text.encode("utf-16-le")


def us_varchar(text):
    return struct.pack("<H", len(text)) + text.encode("utf-16-le")


def done(status, count=0):
    return b"\xfd" + struct.pack("<HHQ", status, 0, count)


def error(message):
    body = struct.pack("<iBB", 50000, 1, 16) + us_varchar(message) + b_varchar("stub") + b_varchar("") + struct.pack("<i", 1)
    return b"\xaa" + struct.pack("<H", len(body)) + body + done(DONE_ERROR)


def column_kind(values):
    """A column's TDS type follows its values: integers, numbers, bytes, else text."""
    present = [v for v in values if v is not None]
    if present and all(isinstance(v, int) for v in present):
        return "int"
    if present and all(isinstance(v, (int, float)) for v in present):
        return "float"
    if present and all(isinstance(v, bytes) for v in present):
        return "bytes"
    return "text"


TYPE_INFO = {"int": b"\x26\x08", "float": b"\x6d\x08", "bytes": b"\xa5\x40\x1f", "text": b"\xe7\x40\x1f" + COLLATION}


def value(kind, v):
    if kind in ("int", "float"):
        return b"\x00" if v is None else b"\x08" + struct.pack("<q" if kind == "int" else "<d", v)
    if v is None:
        return b"\xff\xff"
    data = v if kind == "bytes" else str(v).encode("utf-16-le")
    return struct.pack("<H", len(data)) + data


def results(names, rows):
    kinds = [column_kind([row[i] for row in rows]) for i in range(len(names))]
    out = b"\x81" + struct.pack("<H", len(names))
    for name, kind in zip(names, kinds):
        out += struct.pack("<IH", 0, 0x0001) + TYPE_INFO[kind] + b_varchar(name)
    for row in rows:
        out += b"\xd1" + b"".join(value(k, v) for k, v in zip(kinds, row))
    return out + done(DONE_COUNT, len(rows))


class Handler(socketserver.BaseRequestHandler):
    def read_exact(self, n):
        data = b""
        while len(data) < n:
            chunk = self.request.recv(n - len(data))
            if not chunk:
                raise EOFError
            data += chunk
        return data

    def read_message(self):
        kind, payload, status = None, b"", 0
        while not status & 0x01:
            kind, status, length = struct.unpack(">BBH", self.read_exact(8)[:4])
            payload += self.read_exact(length - 8)
        return kind, payload

    def send(self, kind, payload):
        size = 4096 - 8
        for start in range(0, max(len(payload), 1), size):
            part = payload[start:start + size]
            last = start + size >= len(payload)
            self.request.sendall(struct.pack(">BBHHBB", kind, 1 if last else 0, len(part) + 8, 0, 1, 0) + part)

    def handle(self):
        try:
            while True:
                kind, payload = self.read_message()
                if kind == 0x12:
                    self.send(0x04, bytes([0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 16, 0, 0, 0, 0, 0, ENCRYPT_NOT_SUP]))
                elif kind == 0x10:
                    ack = bytes([1, 0x74, 0, 0, 4]) + b_varchar("tds_server stub") + bytes([16, 0, 0, 0])
                    self.send(0x04, b"\xad" + struct.pack("<H", len(ack)) + ack + done(0))
                elif kind == 0x01:
                    headers = struct.unpack("<I", payload[:4])[0]
                    self.send(0x04, self.server.run(payload[headers:].decode("utf-16-le")))
                else:
                    self.send(0x04, error("packet type %d is not supported by the stand-in" % kind))
        except (EOFError, ConnectionError):
            pass


class Server(socketserver.ThreadingTCPServer):
    daemon_threads = allow_reuse_address = True

    def __init__(self, port, seed_file):
        super().__init__(("127.0.0.1", port), Handler)
        self.lock = threading.Lock()
        self.db = sqlite3.connect(":memory:", check_same_thread=False, isolation_level=None)
        with open(seed_file, encoding="utf-8") as seed:
            self.db.executescript(seed.read())

    def run(self, sql):
        with self.lock:
            try:
                cursor = self.db.execute(sql)
                if cursor.description is None:
                    return done(DONE_COUNT, max(cursor.rowcount, 0))
                return results([c[0] for c in cursor.description], cursor.fetchall())
            except sqlite3.Error as e:
                return error(str(e))


if __name__ == "__main__":
    server = Server(int(sys.argv[1]), sys.argv[2])
    print("tds_server listening on 127.0.0.1:%s" % sys.argv[1], flush=True)
    server.serve_forever()
