/*
 * Holds one tutorial row: an id, three title texts and three description texts, read from either a
 * binary record or a semicolon-separated line. Both Read overloads fill fields in declaration
 * order, with the titles before the descriptions, so the data layout must follow that order.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class TutorialStr
{
	public int		iTableId;
	public string   srTitleKr;
	public string   srTitleEn;
	public string   srTitleCn;
	public string   srDescKr;
	public string   srDescEn;
	public string   srDescCh;
    public TutorialStr()
    {
    }
    public void
        Read(ref BinaryReader br)
    {
        // With a null reader nothing is read and the fields keep their prior values.
        if (br == null) { return; }

        iTableId = br.ReadInt32();
        {
            // Each string is a uint byte count followed by UTF-16 little-endian bytes; the record
            // therefore grows by 4 plus the byte count per string, for example 4 plus 6 for a
            // 3-character title.
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srTitleKr = Encoding.Unicode.GetString(getString);
            getString = null;
        }
        {
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srTitleEn = Encoding.Unicode.GetString(getString);
            getString = null;
        }
        {
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srTitleCn = Encoding.Unicode.GetString(getString);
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
        // Seven columns are expected: index 0 is the id, 1 to 3 are the titles and 4 to 6 are the
        // descriptions. A short line throws IndexOutOfRangeException, and extra columns are
        // ignored.
        string[] splitStr = str.Split(';');

        int iSplitIndex = -1;
        // FormatException from int.Parse here stops the read before any title is assigned.
        iTableId = int.Parse(splitStr[++iSplitIndex]);
        srTitleKr = splitStr[++iSplitIndex];
        srTitleEn = splitStr[++iSplitIndex];
        srTitleCn = splitStr[++iSplitIndex];
        srDescKr = splitStr[++iSplitIndex];
        srDescEn = splitStr[++iSplitIndex];
        srDescCh = splitStr[++iSplitIndex];
    }	// Read()
}
