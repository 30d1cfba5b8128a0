using System.IO;
using System.Text;
using System.Runtime.InteropServices;

/// <summary>
/// One row of the MissionNewStr table: an id, then the mission clear conditions and stories in Korean, English and Chinese.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class MissionNewStr
{
	public int		iTableId;
	public string		srClearConditionTextKr;
	public string		srClearConditionTextEn;
	public string		srClearConditionTextCh;
	public string		srQuestStoryKr;
	public string		srQuestStoryEn;
	public string		srQuestStoryCh;
    public MissionNewStr()
    {
    }
    public void
        Read(ref BinaryReader br)
    {
        if (br == null) { return; }

        // Ints are 4 bytes; each text is a uint32 byte count, then that many UTF-16 bytes.
        iTableId = br.ReadInt32();
        srClearConditionTextKr = _ReadString(br);
        srClearConditionTextEn = _ReadString(br);
        srClearConditionTextCh = _ReadString(br);
        srQuestStoryKr = _ReadString(br);
        srQuestStoryEn = _ReadString(br);
        srQuestStoryCh = _ReadString(br);
    }

    static string _ReadString(BinaryReader br)
    {
        return Encoding.Unicode.GetString(br.ReadBytes((int)br.ReadUInt32()));
    }
}
