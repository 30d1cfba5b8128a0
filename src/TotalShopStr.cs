/*
 * Holds one shop item row, an id and three item name texts, read from either a binary record or a
 * semicolon-separated line; both paths assign the fields in the same order.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class TotalShopStr
{
	public int		iTableId;
	public string   srItemName;
	public string   srItemNameCn;
	public string   srItemNameEn;
    public TotalShopStr()
    {
    }
    public void
        Read(ref BinaryReader br)
    {
        if (br == null) { return; }

        // Binary: a 4-byte id, then three strings, each prefixed by a uint byte count and encoded
        // as UTF-16 little-endian.
        iTableId = br.ReadInt32();
        {
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srItemName = Encoding.Unicode.GetString(getString);
            getString = null;
        }
        {
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srItemNameCn = Encoding.Unicode.GetString(getString);
            getString = null;
        }
        {
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srItemNameEn = Encoding.Unicode.GetString(getString);
            getString = null;
        }
    }
    public void
        Read(string str)
    {
        if (string.IsNullOrEmpty(str)) { return; }
        // Column order is srItemName, srItemNameCn, srItemNameEn, matching the binary order;
        // "5;a;b;c" fills them with a, b and c.
        string[] splitStr = str.Split(';');

        int iSplitIndex = -1;
        iTableId = int.Parse(splitStr[++iSplitIndex]);
        srItemName = splitStr[++iSplitIndex];
        srItemNameCn = splitStr[++iSplitIndex];
        srItemNameEn = splitStr[++iSplitIndex];
    }	// Read()
}
