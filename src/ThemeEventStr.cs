/*
 * Holds one theme event row with an id, a group id, a description and three cut-in texts. It is
 * read either from a binary record or from a semicolon-separated line, in matching field order.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ThemeEventStr
{
	public int		iTableId;
	public int		iGroupId;
	public string   srDescription;
	public string   srCutInTextKr;
	public string   srCutInTextEr;
	public string   srCutInTextCh;
    public ThemeEventStr()
    {
    }
    public void
        Read(ref BinaryReader br)
    {
        if (br == null) { return; }

        // The binary record opens with two 4-byte ints, id then group id, with no length prefix,
        // before the four length-prefixed strings.
        iTableId = br.ReadInt32();
        iGroupId = br.ReadInt32();
        {
            // This is a byte count, not a character count: a value of 10 consumes 10 more bytes
            // and decodes as 5 UTF-16 characters.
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
            srCutInTextKr = Encoding.Unicode.GetString(getString);
            getString = null;
        }
        {
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srCutInTextEr = Encoding.Unicode.GetString(getString);
            getString = null;
        }
        {
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srCutInTextCh = Encoding.Unicode.GetString(getString);
            getString = null;
        }
    }
    public void
        Read(string str)
    {
        if (string.IsNullOrEmpty(str)) { return; }
        // Six columns are expected: "3;12;x;a;b;c" sets iTableId to 3 and iGroupId to 12. A
        // semicolon inside any text shifts the later columns.
        string[] splitStr = str.Split(';');

        int iSplitIndex = -1;
        iTableId = int.Parse(splitStr[++iSplitIndex]);
        // Both numeric columns must parse; otherwise int.Parse throws, and the string fields keep
        // their previous values.
        iGroupId = int.Parse(splitStr[++iSplitIndex]);
        srDescription = splitStr[++iSplitIndex];
        srCutInTextKr = splitStr[++iSplitIndex];
        srCutInTextEr = splitStr[++iSplitIndex];
        srCutInTextCh = splitStr[++iSplitIndex];
    }	// Read()
}
