#!/usr/bin/env python3
"""Packs the readable table rows into the binary tables the game reads.

Each Resources/TblBytes/X.tsv and Resources/StrBytes/X.tsv becomes X.bytes beside it. The first
line names the columns as name:type (i int32, f float32, b byte, s string); every other line is
one row, tab-separated. Columns left off the end of a row are 0 or empty; lines starting with #
are skipped. Output: uint32 row count, then each row's fields in column order, a string being a
uint32 byte count followed by UTF-16LE bytes.
"""
import glob, os, struct, sys

ROOT = os.path.join(os.path.dirname(os.path.abspath(__file__)), '..', 'Resources')


def pack(path):
    lines = open(path, encoding='utf-8').read().split('\n')
    types = [c.rsplit(':', 1)[1] for c in lines[0].split('\t')]
    rows = [l.split('\t') for l in lines[1:] if l.strip() and not l.startswith('#')]
    out = [struct.pack('<I', len(rows))]
    for row in rows:
        row = row + [''] * (len(types) - len(row))
        for t, v in zip(types, row):
            if t == 'i':
                out.append(struct.pack('<i', int(v or 0)))
            elif t == 'f':
                out.append(struct.pack('<f', float(v or 0)))
            elif t == 'b':
                out.append(struct.pack('<B', int(v or 0)))
            else:
                data = v.encode('utf-16-le')
                out.append(struct.pack('<I', len(data)) + data)
    with open(path[:-4] + '.bytes', 'wb') as f:
        f.write(b''.join(out))
    return len(rows)


if __name__ == '__main__':
    for p in sorted(glob.glob(os.path.join(ROOT, 'TblBytes', '*.tsv')) + glob.glob(os.path.join(ROOT, 'StrBytes', '*.tsv'))):
        n = pack(p)
        if '-v' in sys.argv:
            print('%s: %d rows' % (os.path.relpath(p, ROOT), n))
