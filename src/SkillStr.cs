using System.IO;
using System.Text;
using System.Runtime.InteropServices;

/// <summary>
/// One row of the SkillStr table: an id, then the skill names, descriptions, buff and enchant texts in Korean, English and Chinese.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SkillStr
{
	public int		iTableId;
	public string		srNameKr;
	public string		srNameEn;
	public string		srNameCh;
	public string		srDescKr;
	public string		srDescEn;
	public string		srDescCh;
	public string		srBuffdescKr;
	public string		srBuffdescEn;
	public string		srBuffdescCh;
	public string		srEnchantTxtKr;
	public string		srEnchantTxtEn;
	public string		srEnchantTxtCn;
    public SkillStr()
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
        srDescKr = _ReadString(br);
        srDescEn = _ReadString(br);
        srDescCh = _ReadString(br);
        srBuffdescKr = _ReadString(br);
        srBuffdescEn = _ReadString(br);
        srBuffdescCh = _ReadString(br);
        srEnchantTxtKr = _ReadString(br);
        srEnchantTxtEn = _ReadString(br);
        srEnchantTxtCn = _ReadString(br);
    }

    static string _ReadString(BinaryReader br)
    {
        return Encoding.Unicode.GetString(br.ReadBytes((int)br.ReadUInt32()));
    }
}
