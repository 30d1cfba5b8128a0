/*
 * Holds one row of an AI behaviour table and fills it from either a binary record or a
 * comma-separated text line. Both Read overloads assign the same 31 fields in declaration order,
 * so the binary writer, the text columns and this field list must stay in step. Inserting a field
 * in only one of those places shifts every later value. In the binary form each int and the float
 * take 4 little-endian bytes, the evade detail takes 1 byte, and each string is a 4-byte unsigned
 * byte count followed by UTF-16 little-endian bytes. AiTypeTblMgr calls the binary overload once
 * per record while walking one shared reader.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Globalization;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class AiTypeTbl
{
	/// <summary>
	/// Key under which AiTypeTblMgr stores this row; it is read first in both formats, so it is
	/// always the first 4 bytes of a binary record and column 0 of a text line.
	/// </summary>
	public int				i_id;													//AIID
	public string			srPathFinding;											//경로형태
	public string			srPosition;												//유지위치
	public string			srEnemySearch;											//적탐색
	public int				iEnemySearchMeter;										//적탐지미터
	public string			srAttackTarget1;										//공격대상순위_1_범주
	public string			srAttackTarget2;										//공격대상순위_2_방식
	public string			srAttackTarget3;										//공격대상순위_3_영역구성
	public string			srAttackTarget3Detail_1;								//공격대상순위_3_세부값_1
	public int				iAttackTarget3Detail_2;									//공격대상순위_3_세부값_2
	public string			srFirstAction;											//초기액션
	public string			srRepeatAction;											//반복액션
	public string			srSecondAction;											//2차적인액션 (A/S)
	public string			srSecondActionDetail_1;									//2차적인액션세부값
	public int				iSecondActionDetail_2;									//2차적인액션세부값
	public int				iStateApplyCondition;									//상태부여조건
	public string			srStateKind;											//상태이상종류
	/// <summary>
	/// The only float field; it occupies exactly 4 bytes in the binary record, between the
	/// srStateKind string and the srAttackMoveRule string.
	/// </summary>
	public float			fStateApplyPersend;										//상태부여확률
	public string			srAttackMoveRule;										//공격이동규칙
	/// <summary>
	/// Min and max are read as two separate ints, min first; neither Read overload checks that min
	/// does not exceed max.
	/// </summary>
	public int				iAttackIntervalFrameMin;								//공격간격_최소
	public int				iAttackIntervalFrameMax;								//공격간격_최대
	public string			srEvadeCondition;										//회피조건
	/// <summary>
	/// The only single-byte field: the binary record holds 1 byte here, and the text parser accepts
	/// only 0 to 255.
	/// </summary>
	public byte				byEvadeConditionDetail;									//회피조건세부값
	public string			srAfterBattleAction;									//후행전액션
	/// <summary>
	/// Read in the same min-then-max order as the attack interval pair, with no ordering check
	/// between the two.
	/// </summary>
	public int				iCounterAttackFrameMin;									//반격_최소
	public int				iCounterAttackFrameMax;									//반격_최대
	public string			srTransformationTiming;									//변신타이밍
	public int				iTransformationTimingDetail;							//변신타이밍세부값
	public string			srAttackTiming;											//발사타이밍
	public string			srAroundHelf;											//근우여부
	public int				iAroundHelfMeter;										//근우미터
    public AiTypeTbl()
    {
    }
    public void
        Read(ref BinaryReader br)
    {
        // With no reader, every field keeps its current value; a fresh instance then has id 0 and
        // null strings.
        if (br == null) { return; }

        // The reader must already sit on a record boundary; starting even one byte off misreads
        // this id and every field after it.
        i_id = br.ReadInt32();
        {
            // Strings are length-prefixed by byte count, not character count. A prefix of 6
            // consumes 10 bytes in total and decodes to 3 UTF-16 characters. A prefix of 0 gives
            // an empty string, and a stream that ends early makes ReadByte throw
            // EndOfStreamException.
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            // Encoding.Unicode is UTF-16 little-endian, so the writer must emit that byte order
            // for the text to decode correctly.
            srPathFinding = Encoding.Unicode.GetString(getString);
            getString = null;
        }
        {
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srPosition = Encoding.Unicode.GetString(getString);
            getString = null;
        }
        {
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srEnemySearch = Encoding.Unicode.GetString(getString);
            getString = null;
        }
        // Ints that sit between strings have no prefix; they are read directly as 4 little-endian
        // bytes.
        iEnemySearchMeter = br.ReadInt32();
        {
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srAttackTarget1 = Encoding.Unicode.GetString(getString);
            getString = null;
        }
        {
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srAttackTarget2 = Encoding.Unicode.GetString(getString);
            getString = null;
        }
        {
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srAttackTarget3 = Encoding.Unicode.GetString(getString);
            getString = null;
        }
        {
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srAttackTarget3Detail_1 = Encoding.Unicode.GetString(getString);
            getString = null;
        }
        iAttackTarget3Detail_2 = br.ReadInt32();
        {
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srFirstAction = Encoding.Unicode.GetString(getString);
            getString = null;
        }
        {
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srRepeatAction = Encoding.Unicode.GetString(getString);
            getString = null;
        }
        {
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srSecondAction = Encoding.Unicode.GetString(getString);
            getString = null;
        }
        {
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srSecondActionDetail_1 = Encoding.Unicode.GetString(getString);
            getString = null;
        }
        // Two ints in a row: iSecondActionDetail_2 and then iStateApplyCondition take the next 8
        // bytes before the srStateKind prefix.
        iSecondActionDetail_2 = br.ReadInt32();
        iStateApplyCondition = br.ReadInt32();
        {
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srStateKind = Encoding.Unicode.GetString(getString);
            getString = null;
        }
        // Four bytes read as an IEEE single-precision value; this matches text column 17.
        fStateApplyPersend = br.ReadSingle();
        {
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srAttackMoveRule = Encoding.Unicode.GetString(getString);
            getString = null;
        }
        iAttackIntervalFrameMin = br.ReadInt32();
        iAttackIntervalFrameMax = br.ReadInt32();
        {
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srEvadeCondition = Encoding.Unicode.GetString(getString);
            getString = null;
        }
        // Exactly one byte is consumed here, unlike the 4-byte ints around it; widening this field
        // would need a matching change in the writer.
        byEvadeConditionDetail = br.ReadByte();
        {
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srAfterBattleAction = Encoding.Unicode.GetString(getString);
            getString = null;
        }
        iCounterAttackFrameMin = br.ReadInt32();
        iCounterAttackFrameMax = br.ReadInt32();
        {
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srTransformationTiming = Encoding.Unicode.GetString(getString);
            getString = null;
        }
        iTransformationTimingDetail = br.ReadInt32();
        {
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srAttackTiming = Encoding.Unicode.GetString(getString);
            getString = null;
        }
        {
            uint iLoop = br.ReadUInt32();
            byte[] getString = new byte[iLoop];
            for (uint i = 0; i < iLoop; i++)
            {
                getString[i] = br.ReadByte();
            }
            srAroundHelf = Encoding.Unicode.GetString(getString);
            getString = null;
        }
        // This is the last field, so the reader is left at the start of the next record; that is
        // what lets the manager's loop call Read back to back.
        iAroundHelfMeter = br.ReadInt32();
    }
    public void
        Read(string str)
    {
        // A null or empty line leaves all fields as they were.
        if (string.IsNullOrEmpty(str)) { return; }
        // The split has no quoting, so a value that itself contains a comma spills into the next
        // column and shifts every later field. A line with fewer than 31 columns throws
        // IndexOutOfRangeException, and extra columns are ignored.
        string[] splitStr = str.Split(',');

        // Starts at -1 because each access pre-increments: the id comes from index 0 and
        // iAroundHelfMeter from index 30.
        int iSplitIndex = -1;
        // int.Parse throws FormatException on an empty or non-numeric column; fields assigned
        // before that column keep their new values.
        i_id = int.Parse(splitStr[++iSplitIndex]);
        srPathFinding = splitStr[++iSplitIndex];
        srPosition = splitStr[++iSplitIndex];
        srEnemySearch = splitStr[++iSplitIndex];
        iEnemySearchMeter = int.Parse(splitStr[++iSplitIndex]);
        srAttackTarget1 = splitStr[++iSplitIndex];
        srAttackTarget2 = splitStr[++iSplitIndex];
        srAttackTarget3 = splitStr[++iSplitIndex];
        srAttackTarget3Detail_1 = splitStr[++iSplitIndex];
        iAttackTarget3Detail_2 = int.Parse(splitStr[++iSplitIndex]);
        srFirstAction = splitStr[++iSplitIndex];
        srRepeatAction = splitStr[++iSplitIndex];
        srSecondAction = splitStr[++iSplitIndex];
        srSecondActionDetail_1 = splitStr[++iSplitIndex];
        iSecondActionDetail_2 = int.Parse(splitStr[++iSplitIndex]);
        iStateApplyCondition = int.Parse(splitStr[++iSplitIndex]);
        srStateKind = splitStr[++iSplitIndex];
        // float.Parse uses the invariant culture's decimal point.
        fStateApplyPersend = float.Parse(splitStr[++iSplitIndex], CultureInfo.InvariantCulture);
        srAttackMoveRule = splitStr[++iSplitIndex];
        iAttackIntervalFrameMin = int.Parse(splitStr[++iSplitIndex]);
        iAttackIntervalFrameMax = int.Parse(splitStr[++iSplitIndex]);
        srEvadeCondition = splitStr[++iSplitIndex];
        // byte.Parse throws OverflowException for values such as 256 or -1, because this column
        // must fit in one byte.
        byEvadeConditionDetail = byte.Parse(splitStr[++iSplitIndex]);
        srAfterBattleAction = splitStr[++iSplitIndex];
        iCounterAttackFrameMin = int.Parse(splitStr[++iSplitIndex]);
        iCounterAttackFrameMax = int.Parse(splitStr[++iSplitIndex]);
        srTransformationTiming = splitStr[++iSplitIndex];
        iTransformationTimingDetail = int.Parse(splitStr[++iSplitIndex]);
        srAttackTiming = splitStr[++iSplitIndex];
        srAroundHelf = splitStr[++iSplitIndex];
        iAroundHelfMeter = int.Parse(splitStr[++iSplitIndex]);
    }	// Read()
}
