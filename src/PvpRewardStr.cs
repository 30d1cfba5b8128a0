using System.IO;
using System.Text;
using System.Runtime.InteropServices;

/// <summary>
/// One row of the PvpRewardStr table: an id, then the PvP ranking reward texts in Korean, English and Chinese.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class PvpRewardStr
{
	public int		iTableId;
	public string		srRankingTextKr;
	public string		srRankingTextEn;
	public string		srRankingTextCh;
    public PvpRewardStr()
    {
    }
    public void
        Read(ref BinaryReader br)
    {
        if (br == null) { return; }

        // Ints are 4 bytes; each text is a uint32 byte count, then that many UTF-16 bytes.
        iTableId = br.ReadInt32();
        srRankingTextKr = _ReadString(br);
        srRankingTextEn = _ReadString(br);
        srRankingTextCh = _ReadString(br);
    }

    static string _ReadString(BinaryReader br)
    {
        return Encoding.Unicode.GetString(br.ReadBytes((int)br.ReadUInt32()));
    }
}
