/*
 * Holds one theme row: an id, three names and three descriptions, read from a binary record or a
 * semicolon-separated line. Both overloads consume fields in the order they are declared, id
 * first, so reordering the fields here without changing the data source mislabels every text.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ThemeStr
{
	public int		iTableId;
	public string   srNameKr;
	public string   srNameEn;
	public string   srNameCh;
	public string   srDescKr;
	public string   srDescEn;
	public string   srDescCh;
    public ThemeStr()
    {
    }
    public void
        Read(ref BinaryReader br)
    {
        // Returns without reading when no reader is given, leaving the stream position and all
        // fields unchanged.
        if (br == null) { return; }

        iTableId = br.ReadInt32();
        {
            // Each of the six strings costs 4 prefix bytes plus its byte count; for example, the
            // name "ab" is stored as a prefix of 4 followed by 4 bytes, 8 bytes in all.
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
        // Split on semicolons: "9;n1;n2;n3;d1;d2;d3" gives id 9, names n1 to n3 and descriptions
        // d1 to d3. Fewer than seven columns throws IndexOutOfRangeException.
        string[] splitStr = str.Split(';');

        int iSplitIndex = -1;
        // The id column must be a valid int, or FormatException is thrown before any text is
        // assigned.
        iTableId = int.Parse(splitStr[++iSplitIndex]);
        srNameKr = splitStr[++iSplitIndex];
        srNameEn = splitStr[++iSplitIndex];
        srNameCh = splitStr[++iSplitIndex];
        srDescKr = splitStr[++iSplitIndex];
        srDescEn = splitStr[++iSplitIndex];
        srDescCh = splitStr[++iSplitIndex];
    }	// Read()
}
