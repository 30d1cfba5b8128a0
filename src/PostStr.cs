using System.IO;
using System.Text;
using System.Runtime.InteropServices;

/// <summary>
/// One row of the PostStr table: an id, then the mail messages in Korean, English and Chinese.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class PostStr
{
	public int		iTableId;
	public string		srMessageKr;
	public string		srMessageEn;
	public string		srMessageCh;
    public PostStr()
    {
    }
    public void
        Read(ref BinaryReader br)
    {
        if (br == null) { return; }

        // Ints are 4 bytes; each text is a uint32 byte count, then that many UTF-16 bytes.
        iTableId = br.ReadInt32();
        srMessageKr = _ReadString(br);
        srMessageEn = _ReadString(br);
        srMessageCh = _ReadString(br);
    }

    static string _ReadString(BinaryReader br)
    {
        return Encoding.Unicode.GetString(br.ReadBytes((int)br.ReadUInt32()));
    }
}
