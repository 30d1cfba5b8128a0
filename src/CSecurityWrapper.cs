/*
 * Loads an assembly from a base64 text resource and exposes its encrypt and decrypt routines as
 * static methods called through reflection. Init resolves the loaded types and method handles into
 * static fields. Each public method passes one of those handles to a private helper, which creates
 * a fresh instance of the loaded type and invokes the method on it. Results of the loaded data
 * type are copied field by field into the nested SecurityData, and copied back for decryption, so
 * callers never reference the loaded assembly. Init must finish before any public method runs, or
 * the cached handles are still null.
 */
using UnityEngine;
using System.Reflection;
using System.IO;

/// <summary>
/// Awake also runs in the editor outside play mode, so Init loads the assembly there too.
/// </summary>
[ExecuteInEditMode]
public class CSecurityWrapper : MonoBehaviour
{
    private static Assembly _asm;
    private static System.Type _typeSecurity;
    private static System.Type _typeSecurityData;

    /// <summary>
    /// Each handle stays null until Init runs, and also if the loaded type has no method with that
    /// name and parameter types; invoking a null handle throws NullReferenceException.
    /// </summary>
    private static MethodInfo _mtEncrypFast;
    private static MethodInfo _mtEncryptStrongSimple;
    private static MethodInfo _mtEncryptStrong;
    private static MethodInfo _mtEncryptSoftSimple;
    private static MethodInfo _mtEncryptSoft;

    private static MethodInfo _mtDecrypFast;
    private static MethodInfo _mtDecryptStrongSimple;
    private static MethodInfo _mtDecryptStrong;
    private static MethodInfo _mtDecryptSoftSimple;
    private static MethodInfo _mtDecryptSoft;

    private static object instanceSecurity = null;
    private static object instanceSecurityData = null;

	void Awake()
	{
		// Keeps this object alive across scene loads; any later Awake reruns Init and replaces
		// every static handle.
		DontDestroyOnLoad(this);
		Init();
	}

    public static void Init()
	{
        // Resources.Load returns null for a missing asset, so reading text throws;
        // FromBase64String throws FormatException on invalid base64.
        TextAsset l_TextAsset = Resources.Load<TextAsset>("Lib/CSecurity");

        byte[] l_Data = System.Convert.FromBase64String(l_TextAsset.text);

        _asm = SecuirtyDLLLoader.LoadSecurityDLL(l_Data);
        _typeSecurity = _asm.GetType("CSecurity._CSecurity");
        _typeSecurityData = _asm.GetType("CSecurity.SecurityData");
        _mtEncrypFast = _typeSecurity.GetMethod("EncrypFast", new System.Type[] { typeof(string), typeof(string) });

        _mtEncryptStrongSimple = _typeSecurity.GetMethod("EncryptStrongSimple", new System.Type[] { typeof(string), typeof(string) });
        _mtEncryptStrong = _typeSecurity.GetMethod("EncryptStrong", new System.Type[] { typeof(string), typeof(string) });
        _mtEncryptSoftSimple = _typeSecurity.GetMethod("EncryptSoftSimple", new System.Type[] { typeof(string), typeof(string) });
        _mtEncryptSoft = _typeSecurity.GetMethod("EncryptSoft", new System.Type[] { typeof(string), typeof(string) });
        // The Fast, Strong and Soft decrypt methods take one argument of the loaded data type,
        // unlike the Simple variants, which take two strings.
        _mtDecrypFast = _typeSecurity.GetMethod("DecryptFast", new System.Type[] { _typeSecurityData });

        _mtDecryptStrongSimple = _typeSecurity.GetMethod("DecryptStongSimple", new System.Type[] { typeof(string), typeof(string) });
        _mtDecryptStrong = _typeSecurity.GetMethod("DecryptStong", new System.Type[] { _typeSecurityData });
        _mtDecryptSoftSimple = _typeSecurity.GetMethod("DecryptSoftSimple", new System.Type[] { typeof(string), typeof(string) });
        _mtDecryptSoft = _typeSecurity.GetMethod("DecryptSoft", new System.Type[] { _typeSecurityData });

        instanceSecurity = System.Activator.CreateInstance(_typeSecurity);
        instanceSecurityData = System.Activator.CreateInstance(_typeSecurityData);
	}

    /// <summary>
    /// Mirrors the public m_Key and m_Value fields of the loaded data type, so results can be
    /// stored and serialized without the loaded assembly.
    /// </summary>
    public class SecurityData
    {
        public string m_Key;
        public string m_Value;

        /// <summary>
        /// Writes two length-prefixed strings, key first; BinaryWriter throws on a null string, so
        /// both fields must be set, and Load must read them in this order.
        /// </summary>
        public void Save(BinaryWriter bw)
	    {
	    bw.Write ( m_Key );
	    bw.Write ( m_Value );
	    }
	
	    public void Load(BinaryReader bw)
	    {
	    m_Key = bw.ReadString ();
	    m_Value = bw.ReadString ();
	    }
    }

    /// <summary>
    /// For example, EncryptSoft("k", "v") invokes the soft handle with ("k", "v"), then copies both
    /// fields of the returned object; a null return makes GetValue throw TargetException.
    /// </summary>
    private static SecurityData _Encrypt(MethodInfo p_Method, string p_Key, string p_Value)
    {
        SecurityData l_RetValue = new SecurityData();

        object l_instance = System.Activator.CreateInstance(_typeSecurity);
        object l_Result = p_Method.Invoke(l_instance, new object[] { p_Key, p_Value });
        l_RetValue.m_Key = (string)_typeSecurityData.GetField("m_Key", BindingFlags.Instance | BindingFlags.Public).GetValue(l_Result);
        l_RetValue.m_Value = (string)_typeSecurityData.GetField("m_Value", BindingFlags.Instance | BindingFlags.Public).GetValue(l_Result);
        return l_RetValue;
    }

    private static string _EncryptSimple(MethodInfo p_Method, string p_Key, string p_Value)
    {
        object l_instance = System.Activator.CreateInstance(_typeSecurity);
        object l_Result = p_Method.Invoke(l_instance, new object[] { p_Key, p_Value });
        return (string)l_Result;
    }

    /// <summary>
    /// Reverses _Encrypt by building a loaded-type data object, copying both fields from p_SData
    /// into it, and passing it as the single argument.
    /// </summary>
    private static string _Decrypt(MethodInfo p_Method, SecurityData p_SData)
    {
        object l_instance = System.Activator.CreateInstance(_typeSecurity);
        object l_inputData = System.Activator.CreateInstance(_typeSecurityData);

        _typeSecurityData.GetField("m_Key", BindingFlags.Instance | BindingFlags.Public).SetValue(l_inputData, p_SData.m_Key);
        _typeSecurityData.GetField("m_Value", BindingFlags.Instance | BindingFlags.Public).SetValue(l_inputData, p_SData.m_Value);
        object l_Result = p_Method.Invoke(l_instance, new object[] { l_inputData });
        return (string)l_Result;
    }

    /// <summary>
    /// Used by the Simple decrypt variants, whose loaded methods take the key and value strings
    /// directly and return a string.
    /// </summary>
    private static string _Decrypt(MethodInfo p_Method, string p_Key, string p_Value)
    {
        object l_instance = System.Activator.CreateInstance(_typeSecurity);
        object l_Result = p_Method.Invoke(l_instance, new object[] { p_Key, p_Value });
        return (string)l_Result;
    }

    public static SecurityData EncrypFast(string p_Key, string p_Value)
    {
        SecurityData l_Result = _Encrypt(_mtEncrypFast, p_Key, p_Value);
        return l_Result;
    }

    /// <summary>
    /// Expects data produced by EncrypFast; the helper passes both fields through unchanged.
    /// </summary>
    public static string DecryptFast(SecurityData p_SData)
    {
        return _Decrypt(_mtDecrypFast, p_SData);
    }

    public static string EncryptStrongSimple(string p_Key, string p_Value)
    {
        return _EncryptSimple(_mtEncryptStrongSimple, p_Key, p_Value);
    }

    public static string DecryptStrongSimple(string p_Key, string p_Value)
    {
        return _Decrypt(_mtDecryptStrongSimple, p_Key, p_Value);
    }

    public static SecurityData EncryptSoft(string p_Key, string p_Value)
    {
        SecurityData l_Result = _Encrypt(_mtEncryptSoft, p_Key, p_Value);
        return l_Result;
    }

    public static string DecryptSoft(SecurityData p_SData)
    {
        return _Decrypt(_mtDecryptSoft, p_SData);
    }

    public static SecurityData EncryptStrong(string p_Key, string p_Value)
    {
        SecurityData l_Result = _Encrypt(_mtEncryptStrong, p_Key, p_Value);
        return l_Result;
    }

    public static string DecryptStrong(SecurityData p_SData)
    {
        return _Decrypt(_mtDecryptStrong, p_SData);
    }

    public static string EncryptSoftSimple(string p_Key, string p_Value)
    {
        return _EncryptSimple(_mtEncryptSoftSimple, p_Key, p_Value);
    }

    /// <summary>
    /// Pairs with EncryptSoftSimple; the string result of the loaded method is returned as is.
    /// </summary>
    public static string DecryptSoftSimple(string p_Key, string p_Value)
    {
        return _Decrypt(_mtDecryptSoftSimple, p_Key, p_Value);
    }
}
