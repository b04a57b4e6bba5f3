# Stand-in for SQL Server: the part of TDS 7.4 the site's SqlClient speaks, on 127.0.0.1:1433, run on SQLite.
import os, socketserver, sqlite3, struct

HERE = os.path.dirname(os.path.abspath(__file__))
DATA = os.path.join(HERE, '..', 'src', 'App_Data')
DB = os.path.join(DATA, 'AllAccountInfo.db')
COLLATION = bytes.fromhex('0904d00034')


def text(s):
    return s.encode('utf-16-le')


def b_varchar(s):
    return bytes([len(s)]) + text(s)


def nvarchar(v):
    if v is None:
        return b'\xff\xff'
    data = text(str(v))
    return struct.pack('<H', len(data)) + data


def done(count, status=0x10):
    return struct.pack('<BHHQ', 0xFD, status, 0, count)


class Handler(socketserver.BaseRequestHandler):
    def read(self, n):
        data = b''
        while len(data) < n:
            part = self.request.recv(n - len(data))
            if not part:
                raise EOFError
            data += part
        return data

    def message(self):
        body, last = b'', False
        while not last:
            kind, status, length = struct.unpack('>BBH', self.read(8)[:4])
            body += self.read(length - 8)
            last = status & 1
        return kind, body

    def send(self, kind, body):
        for i in range(0, max(len(body), 1), 4088):
            part = body[i:i + 4088]
            last = i + 4088 >= len(body)
            self.request.sendall(struct.pack('>BBHHBB', kind, last, len(part) + 8, 0, 1, 0) + part)

    def run(self, sql, params):
        try:
            cur = self.db.execute(sql, params)
        except sqlite3.Error as e:
            msg = str(e)
            return struct.pack('<BHIBBH', 0xAA, 14 + 2 * len(msg), 50000, 1, 16, len(msg)) + text(msg) + \
                b'\0\0' + struct.pack('<I', 0) + done(0, 2)
        if cur.description is None:
            return done(max(cur.rowcount, 0))
        reply = struct.pack('<BH', 0x81, len(cur.description))
        for column in cur.description:
            reply += struct.pack('<IHBH', 0, 1, 0xE7, 8000) + COLLATION + b_varchar(column[0])
        rows = cur.fetchall()
        for row in rows:
            reply += b'\xd1' + b''.join(map(nvarchar, row))
        return reply + done(len(rows))

    def handle(self):
        self.db = sqlite3.connect(DB, isolation_level=None)
        try:
            while True:
                kind, body = self.message()
                if kind == 0x12:
                    self.send(4, b'\x01\x00\x06\x00\x01\xff\x02')
                elif kind == 0x10:
                    ack = struct.pack('>BI', 1, 0x74000004) + b_varchar('stand-in') + b'\x01\0\0\0'
                    self.send(4, b'\xe3\x08\x00\x07\x05' + COLLATION + b'\0' +
                              struct.pack('<BH', 0xAD, len(ack)) + ack + done(0, 0))
                elif kind == 0x01:
                    self.send(4, self.run(body[struct.unpack('<I', body[:4])[0]:].decode('utf-16-le'), {}))
                elif kind == 0x03:
                    pos = struct.unpack('<I', body[:4])[0] + 6
                    values = []
                    while pos < len(body):
                        n = body[pos]
                        name = body[pos + 1:pos + 1 + 2 * n].decode('utf-16-le')
                        pos += 2 * n + 10  # name, status byte, type 0xE7, max length, collation
                        size, = struct.unpack('<H', body[pos:pos + 2])
                        pos += 2
                        if size == 0xFFFF:
                            values.append((name[1:], None))
                        else:
                            values.append((name[1:], body[pos:pos + size].decode('utf-16-le')))
                            pos += size
                    self.send(4, self.run(values[0][1], dict(values[2:])))
        except EOFError:
            pass
        finally:
            self.db.close()


if __name__ == '__main__':
    if not os.path.exists(DB):
        with open(os.path.join(DATA, 'AllAccountInfo.sql')) as f:
            sqlite3.connect(DB).executescript(f.read().replace('IDENTITY(1,1)', ''))
    socketserver.ThreadingTCPServer.allow_reuse_address = True
    socketserver.ThreadingTCPServer(('127.0.0.1', 1433), Handler).serve_forever()
