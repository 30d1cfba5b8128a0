/*
 * Holds one VIP text row, an id and three texts, read from a binary record or a
 * semicolon-separated line in the same field order.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class VipStr
{
	public int		iTableId;
	public string   srVIPTextKr;
	public string   srVIPTextEn;
	public string   srVIPTextCh;
    public VipStr()
    {
    }
    public void
        Read(ref BinaryReader br)
    {
        if (br == null) { return; }

        iTableId = br.ReadInt32();
        {
            // Binary strings follow the 4-byte id, each as a uint byte count and UTF-16
            // little-endian bytes; a count of 4 yields 2 characters.
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srVIPTextKr = Encoding.Unicode.GetString(getString);
            getString = null;
        }
        {
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srVIPTextEn = Encoding.Unicode.GetString(getString);
            getString = null;
        }
        {
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srVIPTextCh = Encoding.Unicode.GetString(getString);
            getString = null;
        }
    }
    public void
        Read(string str)
    {
        if (string.IsNullOrEmpty(str)) { return; }
        // "2;a;b;c" sets iTableId to 2 and the texts to a, b and c; fewer than four columns throws
        // IndexOutOfRangeException.
        string[] splitStr = str.Split(';');

        int iSplitIndex = -1;
        iTableId = int.Parse(splitStr[++iSplitIndex]);
        srVIPTextKr = splitStr[++iSplitIndex];
        srVIPTextEn = splitStr[++iSplitIndex];
        srVIPTextCh = splitStr[++iSplitIndex];
    }	// Read()
}
