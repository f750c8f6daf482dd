#!/usr/bin/env python3
"""Stand-in for SQL Server, which can't run on these machines.

It speaks the TDS protocol (pre-login, LOGIN7, SQL batches and sp_executesql RPCs) to the
framework's own System.Data.SqlClient and hands the work to SQLite: one database file per
database name in the data folder, each connection serving the Initial Catalog of its login.
The T-SQL this project sends (bracketed types, sp_rename, DROP/ALTER COLUMN, SELECT TOP n,
SELECT TOP 0 * INTO, information_schema.columns) is carried out for real.

    python3 stubs/mssql/mssql_server.py PORT DATA_FOLDER
"""
import os
import re
import socketserver
import sqlite3
import struct
import sys

COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])
PACKET_SIZE = 4096
DONE_MORE, DONE_ERROR, DONE_COUNT = 0x01, 0x02, 0x10
STRING = re.compile(r"('(?:[^']|'')*')")
NAME = r"\[?(\w+)\]?"


def b_varchar(text):
    data = text.encode('utf-16-le')
    return bytes([len(text)]) + data


def us_varchar(text):
    return struct.pack('<H', len(text)) + text.encode('utf-16-le')


def done(token, status, count=0):
    return struct.pack('<BHHQ', token, status, 0, count)


def error_token(message):
    body = struct.pack('<iBB', 50000, 1, 16) + us_varchar(message) + b_varchar('mssql') + b_varchar('')
    body += struct.pack('<i', 1)
    return struct.pack('<BH', 0xAA, len(body)) + body


def env_change(kind, new, old):
    body = bytes([kind]) + new + old
    return struct.pack('<BH', 0xE3, len(body)) + body


def results(cursor, rows):
    """COLMETADATA and ROW tokens, every column as NVARCHAR(4000) text."""
    out = bytearray(struct.pack('<BH', 0x81, len(cursor.description)))
    for column in cursor.description:
        out += struct.pack('<IHBH', 0, 0x0001, 0xE7, 8000) + COLLATION + b_varchar(column[0])
    for row in rows:
        out.append(0xD1)
        for value in row:
            if value is None:
                out += b'\xff\xff'
                continue
            if isinstance(value, bytes):
                value = value.hex()
            data = str(value).encode('utf-16-le')[:8000]
            out += struct.pack('<H', len(data)) + data
    return bytes(out)


def outside_strings(sql, change):
    """Applies change to the parts of the statement that are not string literals."""
    parts = STRING.split(sql)
    return ''.join(part if i % 2 else change(part) for i, part in enumerate(parts))


def normalise(part):
    part = re.sub(r"\[([^\]]*)\]", r" \1 ", part)
    part = re.sub(r"(\w+)\s*\(\s*(\d+)\s*(?:,\s*(\d+)\s*)?\)",
                  lambda m: '%s(%s%s)' % (m.group(1), m.group(2), ',' + m.group(3) if m.group(3) else ''), part)
    part = re.sub(r"\bN(?=')", '', part)
    return part


def split_type(declared):
    m = re.match(r"\s*(\w+)\s*(?:\((\d+)(?:,(\d+))?\))?", declared or '')
    if not m:
        return '', None, None
    return m.group(1).lower(), m.group(2), m.group(3)


class Database:
    """One client session: a SQLite connection to the file of its database name."""

    def __init__(self, folder, name):
        self.folder = folder
        self.name = name or 'master'
        self.conn = sqlite3.connect(self.path(self.name), isolation_level=None, timeout=10)
        self.conn.execute("ATTACH DATABASE ':memory:' AS information_schema")
        self.conn.execute("CREATE TABLE information_schema.columns (table_catalog TEXT COLLATE NOCASE,"
                          " table_schema TEXT COLLATE NOCASE, table_name TEXT COLLATE NOCASE,"
                          " column_name TEXT COLLATE NOCASE, ordinal_position INTEGER, is_nullable TEXT,"
                          " data_type TEXT COLLATE NOCASE, character_maximum_length INTEGER,"
                          " numeric_precision INTEGER, numeric_scale INTEGER)")
        self.attached = set()

    def path(self, name):
        return os.path.join(self.folder, name.lower() + '.db')

    def attach(self, name):
        if name.lower() != self.name.lower() and name.lower() not in self.attached:
            self.conn.execute('ATTACH DATABASE ? AS "%s"' % name, (self.path(name),))
            self.attached.add(name.lower())

    def table_columns(self, table, schema='main'):
        rows = self.conn.execute('PRAGMA "%s".table_info("%s")' % (schema, table)).fetchall()
        if not rows:
            raise sqlite3.OperationalError("Invalid object name '%s'." % table)
        return rows

    def refresh_schema(self):
        self.conn.execute("DELETE FROM information_schema.columns")
        tables = self.conn.execute("SELECT name FROM main.sqlite_master WHERE type = 'table'").fetchall()
        for (table,) in tables:
            for cid, column, declared, notnull, _, _ in self.table_columns(table):
                kind, size, scale = split_type(declared)
                chars = int(size) if size and kind in ('nchar', 'char', 'nvarchar', 'varchar') else None
                precision = int(size) if size and kind == 'decimal' else None
                self.conn.execute("INSERT INTO information_schema.columns VALUES (?,?,?,?,?,?,?,?,?,?)",
                                  (self.name, 'dbo', table, column, cid + 1, 'NO' if notnull else 'YES', kind,
                                   chars, precision, int(scale) if scale else (0 if precision else None)))

    def qualified(self, m):
        """A database.dbo.table name: the other database is attached under its own name."""
        self.attach(m.group(1))
        return '"%s"."%s"' % (m.group(1), m.group(2))

    def rebuild(self, table, columns):
        """Makes table anew from (name, declared type, notnull) columns, keeping the rows."""
        names = ', '.join('"%s"' % c[0] for c in columns)
        spec = ', '.join('"%s" %s%s' % (c[0], c[1], ' NOT NULL' if c[2] else '') for c in columns)
        self.conn.execute('BEGIN')
        try:
            self.conn.execute('CREATE TABLE "%s__rebuild" (%s)' % (table, spec))
            self.conn.execute('INSERT INTO "%s__rebuild" SELECT %s FROM "%s"' % (table, names, table))
            self.conn.execute('DROP TABLE "%s"' % table)
            self.conn.execute('ALTER TABLE "%s__rebuild" RENAME TO "%s"' % (table, table))
            self.conn.execute('COMMIT')
        except Exception:
            self.conn.execute('ROLLBACK')
            raise

    def execute(self, sql, params=()):
        """Runs one statement; returns (cursor or None, rows, row count or -1)."""
        sql = outside_strings(sql.strip().rstrip(';'), normalise).strip()
        m = re.match(r"(?is)^exec(?:ute)?\s+sp_rename\s+'(?:\w+\.)?(\w+)\.(\w+)'\s*,\s*'(\w+)'\s*,\s*'column'$", sql)
        if m:
            self.table_columns(m.group(1))
            self.conn.execute('ALTER TABLE "%s" RENAME COLUMN "%s" TO "%s"' % m.groups())
            return None, [], -1
        m = re.match(r"(?is)^alter\s+table\s+(\w+)\s+alter\s+column\s+(\w+)\s+(.+?)(\s+not)?(\s+null)?$", sql)
        if m:
            table, column, declared = m.group(1), m.group(2), m.group(3).strip()
            columns = [(c[1], c[2], c[3]) for c in self.table_columns(table)]
            if not any(c[0].lower() == column.lower() for c in columns):
                raise sqlite3.OperationalError("Invalid column name '%s'." % column)
            columns = [(c[0], declared, bool(m.group(4))) if c[0].lower() == column.lower() else c for c in columns]
            self.rebuild(table, columns)
            return None, [], -1
        m = re.match(r"(?is)^select\s+top\s+(\d+)\s+\*\s+into\s+(\w+)\s+from\s+(?:(\w+)\.(?:dbo)?\.)?(\w+)$", sql)
        if m:
            limit, target, database, source = m.groups()
            schema = 'main'
            if database and database.lower() != self.name.lower():
                self.attach(database)
                schema = database
            columns = self.table_columns(source, schema)
            spec = ', '.join('"%s" %s' % (c[1], c[2]) for c in columns)
            self.conn.execute('CREATE TABLE "%s" (%s)' % (target, spec))
            cursor = self.conn.execute('INSERT INTO "%s" SELECT * FROM "%s"."%s" LIMIT %s' % (target, schema, source, limit))
            return None, [], cursor.rowcount
        sql = outside_strings(sql, lambda part: re.sub(r"\b(\w+)\.dbo\.(\w+)", self.qualified, part))
        sql = outside_strings(sql, lambda part: re.sub(r"(?i)\bdbo\.(\w+)", r"\1", part))
        m = re.match(r"(?is)^(select\s+)top\s*\(?\s*(\d+)\s*\)?\s+(.*)$", sql)
        if m:
            sql = '%s%s LIMIT %s' % (m.group(1), m.group(3), m.group(2))
        if re.search(r"(?i)information_schema", sql):
            self.refresh_schema()
        cursor = self.conn.execute(sql, params)
        if cursor.description:
            rows = cursor.fetchall()
            return cursor, rows, len(rows)
        return None, [], cursor.rowcount


class Reader:
    """Reads the fields of a request body in order."""

    def __init__(self, data, pos=0):
        self.data, self.pos = data, pos

    def take(self, n):
        chunk = self.data[self.pos:self.pos + n]
        self.pos += n
        return chunk

    def unpack(self, fmt):
        return struct.unpack(fmt, self.take(struct.calcsize(fmt)))[0]

    def b_varchar(self):
        return self.take(self.unpack('<B') * 2).decode('utf-16-le')

    def value(self):
        """TYPE_INFO and value of one RPC parameter, as a Python value."""
        kind = self.unpack('<B')
        if kind in (0xE7, 0xEF, 0xA7, 0xAF):
            size = self.unpack('<H')
            self.take(5)
            if size == 0xFFFF:
                total, data = self.unpack('<Q'), b''
                if total == 0xFFFFFFFFFFFFFFFF:
                    return None
                while True:
                    chunk = self.unpack('<I')
                    if chunk == 0:
                        break
                    data += self.take(chunk)
            else:
                length = self.unpack('<H')
                if length == 0xFFFF:
                    return None
                data = self.take(length)
            return data.decode('utf-16-le' if kind in (0xE7, 0xEF) else 'latin-1')
        if kind in (0x26, 0x68):
            self.take(1)
            length = self.unpack('<B')
            return int.from_bytes(self.take(length), 'little', signed=True) if length else None
        raise ValueError('parameter type 0x%02x is not supported' % kind)


class Handler(socketserver.BaseRequestHandler):
    def read_message(self):
        kind, data = None, b''
        while True:
            header = self.recv_exact(8)
            if header is None:
                return None, None
            kind, status, length = header[0], header[1], struct.unpack('>H', header[2:4])[0]
            data += self.recv_exact(length - 8) or b''
            if status & 0x01:
                return kind, data

    def recv_exact(self, n):
        data = b''
        while len(data) < n:
            chunk = self.request.recv(n - len(data))
            if not chunk:
                return None
            data += chunk
        return data

    def send_message(self, kind, payload):
        step = PACKET_SIZE - 8
        chunks = [payload[i:i + step] for i in range(0, len(payload), step)] or [b'']
        for i, chunk in enumerate(chunks):
            last = i == len(chunks) - 1
            self.request.sendall(struct.pack('>BBHHBB', kind, 1 if last else 0, len(chunk) + 8, 0, i + 1, 0) + chunk)

    def prelogin(self):
        options = [(0x00, bytes([15, 0, 0x07, 0xD0, 0, 0])), (0x01, b'\x02'), (0x02, b'\x00'), (0x04, b'\x00')]
        offset, head, body = 5 * len(options) + 1, b'', b''
        for token, data in options:
            head += struct.pack('>BHH', token, offset + len(body), len(data))
            body += data
        return head + b'\xff' + body

    def login(self, data):
        offset, length = struct.unpack('<HH', data[68:72])
        name = data[offset:offset + length * 2].decode('utf-16-le')
        self.db = Database(self.server.folder, name)
        loginack = struct.pack('<B', 1) + bytes([0x74, 0, 0, 4]) + b_varchar('Microsoft SQL Server') + bytes([15, 0, 7, 208])
        return (env_change(1, b_varchar(self.db.name), b_varchar('master')) +
                env_change(7, bytes([5]) + COLLATION, b'\x00') +
                struct.pack('<BH', 0xAD, len(loginack)) + loginack + done(0xFD, 0))

    def run(self, sql, params):
        try:
            cursor, rows, count = self.db.execute(sql, params)
        except Exception as exc:
            return error_token(str(exc)), DONE_ERROR, 0
        out = results(cursor, rows) if cursor else b''
        return out, (DONE_COUNT if count >= 0 else 0), count

    def batch(self, data):
        sql = data[struct.unpack('<I', data[:4])[0]:].decode('utf-16-le')
        out, status, count = self.run(sql, ())
        return out + done(0xFD, status, max(count, 0) if status != DONE_ERROR else 0)

    def rpc(self, data):
        reader = Reader(data, struct.unpack('<I', data[:4])[0])
        if reader.unpack('<H') != 0xFFFF or reader.unpack('<H') != 10:
            return error_token('Only sp_executesql is supported.') + done(0xFD, DONE_ERROR)
        reader.take(2)
        values = []
        while reader.pos < len(data):
            name = reader.b_varchar()
            reader.take(1)
            values.append((name, reader.value()))
        sql = values[0][1]
        params = {name.lstrip('@'): value for name, value in values[2:]}
        sql = outside_strings(sql, lambda part: re.sub(r"@(\w+)", r":\1", part))
        out, status, count = self.run(sql, params)
        if status == DONE_ERROR:
            return out + done(0xFF, DONE_ERROR | DONE_MORE) + struct.pack('<Bi', 0x79, 0) + done(0xFE, DONE_ERROR)
        return (out + done(0xFF, status | DONE_MORE, max(count, 0)) + struct.pack('<Bi', 0x79, 0) +
                done(0xFE, 0))

    def handle(self):
        self.db = None
        while True:
            kind, data = self.read_message()
            if kind is None:
                break
            if kind == 0x12:
                reply = self.prelogin()
            elif kind == 0x10:
                reply = self.login(data)
            elif kind == 0x01:
                reply = self.batch(data)
            elif kind == 0x03:
                reply = self.rpc(data)
            elif kind == 0x06:
                reply = done(0xFD, 0x20)
            else:
                reply = error_token('Request type %d is not supported.' % kind) + done(0xFD, DONE_ERROR)
            self.send_message(0x04, reply)
        if self.db:
            self.db.conn.close()


class Server(socketserver.ThreadingTCPServer):
    daemon_threads = True
    allow_reuse_address = True


def main():
    port, folder = int(sys.argv[1]), sys.argv[2]
    os.makedirs(folder, exist_ok=True)
    server = Server(('127.0.0.1', port), Handler)
    server.folder = folder
    print('listening on 127.0.0.1:%d' % server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == '__main__':
    main()
