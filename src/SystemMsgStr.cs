/*
 * Holds one system message row with an id, a description and three message texts, filled from a
 * binary record or a semicolon-separated line. Both Read overloads assign the five fields in the
 * same order, so the data source must match it.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SystemMsgStr
{
	public int		iTableId;
	public string   srDescription;
	public string   srMsgKr;
	public string   srMsgEn;
	public string   srMsgCh;
    public SystemMsgStr()
    {
    }
    public void
        Read(ref BinaryReader br)
    {
        if (br == null) { return; }

        // Binary record: a 4-byte id, then four strings, each stored as a uint byte count and that
        // many UTF-16 little-endian bytes; a count of 8 yields 4 characters.
        iTableId = br.ReadInt32();
        {
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srDescription = Encoding.Unicode.GetString(getString);
            getString = null;
        }
        {
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srMsgKr = Encoding.Unicode.GetString(getString);
            getString = null;
        }
        {
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srMsgEn = Encoding.Unicode.GetString(getString);
            getString = null;
        }
        {
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srMsgCh = Encoding.Unicode.GetString(getString);
            getString = null;
        }
    }
    public void
        Read(string str)
    {
        if (string.IsNullOrEmpty(str)) { return; }
        // There is no quoting, so a message containing a semicolon shifts the later fields, and
        // fewer than five columns throws IndexOutOfRangeException. Example: "7;d;a;b;c" sets
        // iTableId to 7 and srMsgCh to c.
        string[] splitStr = str.Split(';');

        int iSplitIndex = -1;
        iTableId = int.Parse(splitStr[++iSplitIndex]);
        srDescription = splitStr[++iSplitIndex];
        srMsgKr = splitStr[++iSplitIndex];
        srMsgEn = splitStr[++iSplitIndex];
        srMsgCh = splitStr[++iSplitIndex];
    }	// Read()
}
