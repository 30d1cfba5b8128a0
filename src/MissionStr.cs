using System.IO;
using System.Text;
using System.Runtime.InteropServices;

/// <summary>
/// One row of the MissionStr table: an id, then the mission details in Korean, English and Chinese.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class MissionStr
{
	public int		iTableId;
	public string		srMissionDetailKr;
	public string		srMissionDetailEn;
	public string		srMissionDetailCh;
    public MissionStr()
    {
    }
    public void
        Read(ref BinaryReader br)
    {
        if (br == null) { return; }

        // Ints are 4 bytes; each text is a uint32 byte count, then that many UTF-16 bytes.
        iTableId = br.ReadInt32();
        srMissionDetailKr = _ReadString(br);
        srMissionDetailEn = _ReadString(br);
        srMissionDetailCh = _ReadString(br);
    }

    static string _ReadString(BinaryReader br)
    {
        return Encoding.Unicode.GetString(br.ReadBytes((int)br.ReadUInt32()));
    }
}
