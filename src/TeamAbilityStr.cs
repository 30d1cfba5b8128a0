/*
 * Holds one team ability row: an id plus three name texts and three description texts, filled from
 * either a binary record or a semicolon-separated line. The two Read overloads read the seven
 * fields in declaration order, so the stored data and this field list must change together.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class TeamAbilityStr
{
	public int		iTableId;
	public string   srNameKr;
	public string   srNameEn;
	public string   srNameCh;
	public string   srDescKr;
	public string   srDescEn;
	public string   srDescCh;
    public TeamAbilityStr()
    {
    }
    public void
        Read(ref BinaryReader br)
    {
        // A null reader leaves every field untouched; a fresh instance then keeps id 0 and null
        // strings.
        if (br == null) { return; }

        iTableId = br.ReadInt32();
        {
            // Each string is a uint byte count followed by UTF-16 little-endian bytes, so a count
            // of 12 decodes to 6 characters and a count of 0 gives an empty string.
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
        // Columns map by position: index 0 is the id, 1 to 3 are the names and 4 to 6 are the
        // descriptions. A missing column throws IndexOutOfRangeException, and extra columns are
        // ignored.
        string[] splitStr = str.Split(';');

        int iSplitIndex = -1;
        // int.Parse throws FormatException on a non-numeric id before any text field is set.
        iTableId = int.Parse(splitStr[++iSplitIndex]);
        srNameKr = splitStr[++iSplitIndex];
        srNameEn = splitStr[++iSplitIndex];
        srNameCh = splitStr[++iSplitIndex];
        srDescKr = splitStr[++iSplitIndex];
        srDescEn = splitStr[++iSplitIndex];
        srDescCh = splitStr[++iSplitIndex];
    }	// Read()
}
