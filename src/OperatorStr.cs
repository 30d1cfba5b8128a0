using System.IO;
using System.Text;
using System.Runtime.InteropServices;

/// <summary>
/// One row of the OperatorStr table: an id, its tooltip type, then the tooltip in Korean, English and Chinese.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class OperatorStr
{
	public int		iTableId;
	public int		iTooltipType;
	public string		srTooltipTextKr;
	public string		srTooltipTextEn;
	public string		srTooltipTextCh;
    public OperatorStr()
    {
    }
    public void
        Read(ref BinaryReader br)
    {
        if (br == null) { return; }

        // Ints are 4 bytes; each text is a uint32 byte count, then that many UTF-16 bytes.
        iTableId = br.ReadInt32();
        iTooltipType = br.ReadInt32();
        srTooltipTextKr = _ReadString(br);
        srTooltipTextEn = _ReadString(br);
        srTooltipTextCh = _ReadString(br);
    }

    static string _ReadString(BinaryReader br)
    {
        return Encoding.Unicode.GetString(br.ReadBytes((int)br.ReadUInt32()));
    }
}
