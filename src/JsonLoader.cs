/*
 * Saves the two sound toggles as JSON through LitJson, reads them back, and applies them to the
 * SoundMgr volumes. The static fileName picks the file under Application.persistentDataPath, so
 * each option method sets it to "Option" before it reaches GetFilePath, Save or Load. Save writes
 * with BinaryWriter.Write(string) and Load reads with BinaryReader.ReadString. Both use a
 * length-prefixed string, so the file is not plain JSON text and must be read back through Load.
 */
using UnityEngine;
using System.IO;
using LitJson;

public class JsonLoader {

    /// <summary>
    /// This value is shared by every caller, and GetFilePath uses whatever name was set last.
    /// </summary>
    static string fileName ;

    public struct Option
    {
        public bool BgmSound;
        public bool EffectSound;

    } public static Option OptionData;
    public JsonLoader ()
    {
    }

    private string path = Application.persistentDataPath;

    public static string GetFilePath()
    {
        return Application.persistentDataPath + "/" + fileName + ".txt";
    }

    public static void Save(object data)
    {   
        string content = JsonMapper.ToJson(data);
        
        string filePath = GetFilePath();
        //파일열기
        FileStream f = new FileStream(filePath, FileMode.Create, FileAccess.Write);
        //파일 안에 내용넣기.(binary로)
        BinaryWriter w = new BinaryWriter(f);
        // The string goes out with a length prefix before its bytes. FileMode.Create above
        // replaces any earlier file of the same name.
        w.Write(content);
        w.Close();
    }

    public static string Load()
    {
        string filePath = GetFilePath();
        // FileMode.Open throws if the file does not exist. CheckSoundOption tests File.Exists
        // before calling this, but GetSoundState does not.
        FileStream f = new FileStream(filePath, FileMode.Open, FileAccess.Read);
        
        BinaryReader r = new BinaryReader(f);
        
        if (r != null) { 
            string content = r.ReadString();
            r.Close();
            return content; 
        }

        return null;
    }

    public static void SetSoundOption(bool soundIsOn, bool effectSoundIsOn)
    {
        fileName = "Option";

        OptionData.BgmSound = soundIsOn;
        OptionData.EffectSound = effectSoundIsOn;

        Save(OptionData);
    }

    public static void GetSoundState(out bool bgmSound , out bool effectSound)
    {
        fileName = "Option";

        //저장되있는 opiton파일 불러오기
        string content = Load();
        //내용을 컨버트시켜서 바로 데이터에 넣는다
        Option D = JsonMapper.ToObject<Option>(content);
        bgmSound = D.BgmSound;
        effectSound = D.EffectSound;
    }

    public static void CheckSoundOption ()
    {
        fileName = "Option";
        //b에 저장된 파일이 있는지 확인
        var B = File.Exists(GetFilePath());
        //없으면,
        if (!B)
            return;

        //있으면, 
        string content = Load();
        // A true flag below maps to volume 1 and a false flag maps to volume 0.
        Option D = JsonMapper.ToObject<Option>(content);
        //사운드 켜고 끄기
        if (D.BgmSound)
            SoundMgr.PTR.BgmVolume = 1;
        else
            SoundMgr.PTR.BgmVolume = 0;
            
        if (D.EffectSound)
            SoundMgr.PTR.EffectVolume = 1;
        else
            SoundMgr.PTR.EffectVolume = 0;
    }

}
