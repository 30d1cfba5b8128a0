/*
 * Saves and restores login details and a nickname as UTF-8 text files in a folder given through
 * FilePath, which must be set before LoadData or either Store method. The ID file holds three
 * lines in order: login type name, user ID, and the password as returned by CSecurityWrapper. The
 * nickname file holds one line. A single lazily created instance is shared through Instance.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System;

public class InitialInfoLoader
{
	private string				filePath;
	private string				fileName	= "IDFile";
    private string              NickNamefileName = "NICKFile";

	private string				userID;
	private string				passwd;
    private string nickname;

    private eLOGIN_TYPE m_eLoginType;

	public enum	eLOGIN_TYPE
	{
		eNone = 0,
		eNotnic,
		eGoogle,
		eFaceBook,
		eGuest
	}

    private static InitialInfoLoader instance = null;
    public static InitialInfoLoader Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new InitialInfoLoader();
            }
            return instance;
        }
    }

	public string FilePath
	{
		// Only a setter exists; if it is never set, paths become "/IDFile", because concatenating
		// a null string adds nothing.
		set {filePath =	value;}
	}

	public string UserID
	{
		get	{ return userID; }
	}

	public string Passwd
	{
		get	{ return passwd; }
	}

    public string Nickname
    {
        get { return nickname; }
        set { nickname = value; }
    }

    public eLOGIN_TYPE GetLoginType()
    {
        return m_eLoginType;
    }

	public void LoadData()
	{
		string filename = filePath + "/" + fileName;
		if (File.Exists(filename))
		{
			StreamReader sr = new StreamReader(filename, Encoding.UTF8);
			try {	
				// ReadLine returns null at end of file, which Enum.Parse rejects, as it does an
				// unknown name; either case falls back to eNone.
				m_eLoginType = (eLOGIN_TYPE)Enum.Parse(typeof(eLOGIN_TYPE), sr.ReadLine());
			} catch {
				m_eLoginType = eLOGIN_TYPE.eNone;
			}
			try {	 				
				// A missing line gives null rather than an empty string, since ReadLine does not
				// throw at end of file; the catch covers only read errors.
				userID = sr.ReadLine();
			} catch {
				userID = string.Empty;
			}
			try {	 
				passwd = sr.ReadLine();
			} catch {
				passwd = string.Empty;
			}

			sr.Close();
		}
		else
		{
			// Without the ID file, the login type keeps its previous value; only the ID and
			// password are set to null.
			userID	= null;
			passwd	= null;
		}


        filename = filePath + "/" + NickNamefileName;
        if (File.Exists(filename))
        {
            StreamReader sr = new StreamReader(filename, Encoding.UTF8);

            try
            {
                string value = sr.ReadLine();
                nickname = value;
            }
            catch
            {
                nickname = string.Empty;
            }

            sr.Close();
        }
        else
        {
            nickname = null;
        }
	}

    public void StoreData(eLOGIN_TYPE p_eLoginType, string p_ID, string p_Pass, bool runningFromDebugConsole)            // ID와 비밀번호 저장 함수..
    {
        if (runningFromDebugConsole)            // 디버그 콘솔 사용 중일 때. 캐릭터 선택 씬의 ID와 PASS로 로그인하므로 ID와 PASS를 HDD에 저장하지 않는다.
            return;

		m_eLoginType = p_eLoginType;
        userID = p_ID;

		// An empty or null password keeps the previous passwd, which after LoadData is already the
		// stored encrypted form, so it is written back without being encrypted again.
		if( string.IsNullOrEmpty(p_Pass) == false )
			passwd =  CSecurityWrapper.EncryptStrongSimple("PASS", p_Pass);

		string filename = filePath + "/" + fileName;
        // Append is false, so the file is overwritten each time; the line order must match what
        // LoadData reads.
        StreamWriter sw = new StreamWriter(filename, false, Encoding.UTF8);
		sw.WriteLine(m_eLoginType.ToString());
		sw.WriteLine(userID);
		sw.WriteLine(passwd);

        sw.Close();
    }

    public void StoreNicknameData(string p_Nick)
    {
        string filename = filePath + "/" + NickNamefileName;
        // Overwrites the nickname file but does not update the Nickname property.
        StreamWriter sw = new StreamWriter(filename, false, Encoding.UTF8);
        sw.WriteLine(p_Nick);

        sw.Close();
    }

}
