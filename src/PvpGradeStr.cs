using System.IO;
using System.Text;
using System.Runtime.InteropServices;

/// <summary>
/// One row of the PvpGradeStr table: an id, then the PvP grade names in Korean, English and Chinese.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class PvpGradeStr
{
	public int		iTableId;
	public string		srNameKr;
	public string		srNameEn;
	public string		srNameCn;
    public PvpGradeStr()
    {
    }
    public void
        Read(ref BinaryReader br)
    {
        if (br == null) { return; }

        // Ints are 4 bytes; each text is a uint32 byte count, then that many UTF-16 bytes.
        iTableId = br.ReadInt32();
        srNameKr = _ReadString(br);
        srNameEn = _ReadString(br);
        srNameCn = _ReadString(br);
    }

    static string _ReadString(BinaryReader br)
    {
        return Encoding.Unicode.GetString(br.ReadBytes((int)br.ReadUInt32()));
    }
}
