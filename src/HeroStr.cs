using System.IO;
using System.Text;
using System.Runtime.InteropServices;

/// <summary>
/// One row of the HeroStr table: an id, then the hero names and classes in Korean, English and Chinese.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class HeroStr
{
	public int		iTableId;
	public string		srNameKr;
	public string		srNameEn;
	public string		srNameCh;
	public string		srClassKr;
	public string		srClassEn;
	public string		srClassCh;
    public HeroStr()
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
        srNameCh = _ReadString(br);
        srClassKr = _ReadString(br);
        srClassEn = _ReadString(br);
        srClassCh = _ReadString(br);
    }

    static string _ReadString(BinaryReader br)
    {
        return Encoding.Unicode.GetString(br.ReadBytes((int)br.ReadUInt32()));
    }
}
