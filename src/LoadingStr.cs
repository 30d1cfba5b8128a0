using System.IO;
using System.Text;
using System.Runtime.InteropServices;

/// <summary>
/// One row of the LoadingStr table: an id, then the loading tips in Korean, English and Chinese.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class LoadingStr
{
	public int		iTableId;
	public string		srLoadingTextKr;
	public string		srLoadingTextEn;
	public string		srLoadingTextCh;
    public LoadingStr()
    {
    }
    public void
        Read(ref BinaryReader br)
    {
        if (br == null) { return; }

        // Ints are 4 bytes; each text is a uint32 byte count, then that many UTF-16 bytes.
        iTableId = br.ReadInt32();
        srLoadingTextKr = _ReadString(br);
        srLoadingTextEn = _ReadString(br);
        srLoadingTextCh = _ReadString(br);
    }

    static string _ReadString(BinaryReader br)
    {
        return Encoding.Unicode.GetString(br.ReadBytes((int)br.ReadUInt32()));
    }
}
