/*
 * Holds one treasure-reward row of twelve ints, an id, a theme number and five item and amount
 * pairs, filled either from a binary reader or from a comma-separated line in the same field
 * order.
 */
using UnityEngine;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;


/// -----------------------------------------------------------
/// <summary> StageTreasureReward </summary>
/// -----------------------------------------------------------
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class StageTreasureRewardTbl
{
    public int i_id;
    public int itheme;
    public int iStage4Item;
    public int iStage4Amount;
    public int iStage8Item;
    public int iStage8Amount;
    public int iStar10Item;
    public int iStar10Amount;
    public int iStar20Item;
    public int iStar20Amount;
    public int iStar30Item;
    public int iStar30Amount;

    public StageTreasureRewardTbl()
    {
    }

    /// <summary>
    /// Reads twelve four-byte ints, so each record spans exactly 48 bytes and the reader ends at
    /// the next one; a null reader changes nothing.
    /// </summary>
    public void Read(ref BinaryReader br)
    {
        if (br == null)
        {
            return;
        }
        i_id = br.ReadInt32();
        itheme = br.ReadInt32();
        iStage4Item = br.ReadInt32();
        iStage4Amount = br.ReadInt32();
        iStage8Item = br.ReadInt32();
        iStage8Amount = br.ReadInt32();
        iStar10Item = br.ReadInt32();
        iStar10Amount = br.ReadInt32();
        iStar20Item = br.ReadInt32();
        iStar20Amount = br.ReadInt32();
        iStar30Item = br.ReadInt32();
        iStar30Amount = br.ReadInt32();
    }
    /// <summary>
    /// Needs at least twelve comma-separated integers; nRead runs from index 0 to 11, extra values
    /// are ignored, and a null or empty line leaves the fields as they were.
    /// </summary>
    public void Read(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return;
        }
        string[] strArray = str.Split(',');
        int nRead = -1;
        i_id = int.Parse(strArray[++nRead]);
        itheme = int.Parse(strArray[++nRead]);
        iStage4Item = int.Parse(strArray[++nRead]);
        iStage4Amount = int.Parse(strArray[++nRead]);
        iStage8Item = int.Parse(strArray[++nRead]);
        iStage8Amount = int.Parse(strArray[++nRead]);
        iStar10Item = int.Parse(strArray[++nRead]);
        iStar10Amount = int.Parse(strArray[++nRead]);
        iStar20Item = int.Parse(strArray[++nRead]);
        iStar20Amount = int.Parse(strArray[++nRead]);
        iStar30Item = int.Parse(strArray[++nRead]);
        iStar30Amount = int.Parse(strArray[++nRead]);
    }
}
