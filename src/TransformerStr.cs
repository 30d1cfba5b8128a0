/*
 * Holds one transformer row: an id, three name texts and three description texts, loaded from a
 * binary record or a semicolon-separated line. Both Read overloads walk the same seven fields in
 * the same order, so the data producer and this class must agree on that order.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class TransformerStr
{
	public int		iTableId;
	public string   srNameKr;
	public string   srNameEn;
	public string   srNameCh;
	public string   srDescKr;
	public string   srDescEn;
	public string   srDescCh;
    public TransformerStr()
    {
    }
    public void
        Read(ref BinaryReader br)
    {
        // A null reader returns at once; no bytes are consumed and no field changes.
        if (br == null) { return; }

        iTableId = br.ReadInt32();
        {
            // The uint prefix is a byte count: a prefix of 14 reads 14 bytes and decodes 7 UTF-16
            // characters. If the stream ends before that, ReadByte throws EndOfStreamException.
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srNameKr = Encoding.Unicode.GetString(getString);
            getString = null;
        }
        {
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srNameEn = Encoding.Unicode.GetString(getString);
            getString = null;
        }
        {
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srNameCh = Encoding.Unicode.GetString(getString);
            getString = null;
        }
        {
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srDescKr = Encoding.Unicode.GetString(getString);
            getString = null;
        }
        {
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srDescEn = Encoding.Unicode.GetString(getString);
            getString = null;
        }
        {
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srDescCh = Encoding.Unicode.GetString(getString);
            getString = null;
        }
    }
    public void
        Read(string str)
    {
        if (string.IsNullOrEmpty(str)) { return; }
        // Positional columns without quoting: "4;a;b;c;x;y;z" sets the names to a, b, c and the
        // descriptions to x, y, z. A stray semicolon in any text pushes later values one column
        // right.
        string[] splitStr = str.Split(';');

        int iSplitIndex = -1;
        // A non-numeric id makes int.Parse throw before any string field is set.
        iTableId = int.Parse(splitStr[++iSplitIndex]);
        srNameKr = splitStr[++iSplitIndex];
        srNameEn = splitStr[++iSplitIndex];
        srNameCh = splitStr[++iSplitIndex];
        srDescKr = splitStr[++iSplitIndex];
        srDescEn = splitStr[++iSplitIndex];
        srDescCh = splitStr[++iSplitIndex];
    }	// Read()
}
