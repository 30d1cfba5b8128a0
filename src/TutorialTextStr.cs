/*
 * Holds one tutorial text row, with four numeric keys and three cut-in texts, filled from a binary
 * record or a semicolon-separated line; both overloads use the same field order.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class TutorialTextStr
{
	public int		iTableId;
	public int		iGroupId;
	public int		iStepId;
	public int		iBandiFace;
	public string   srCutInTextKr;
	public string   srCutInTextEr;
	public string   srCutInTextCh;
    public TutorialTextStr()
    {
    }
    public void
        Read(ref BinaryReader br)
    {
        if (br == null) { return; }

        // Four 4-byte ints come first, in the order id, group, step, iBandiFace, taking 16 bytes
        // before the first string prefix.
        iTableId = br.ReadInt32();
        iGroupId = br.ReadInt32();
        iStepId = br.ReadInt32();
        iBandiFace = br.ReadInt32();
        {
            // A byte count, so a prefix of 8 reads 8 bytes and decodes 4 UTF-16 characters; 0
            // gives an empty string.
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
        // Seven columns: "1;2;3;0;a;b;c" gives iTableId 1, iGroupId 2, iStepId 3, iBandiFace 0 and
        // the three texts a, b and c.
        string[] splitStr = str.Split(';');

        int iSplitIndex = -1;
        iTableId = int.Parse(splitStr[++iSplitIndex]);
        iGroupId = int.Parse(splitStr[++iSplitIndex]);
        iStepId = int.Parse(splitStr[++iSplitIndex]);
        iBandiFace = int.Parse(splitStr[++iSplitIndex]);
        srCutInTextKr = splitStr[++iSplitIndex];
        srCutInTextEr = splitStr[++iSplitIndex];
        srCutInTextCh = splitStr[++iSplitIndex];
    }	// Read()
}
