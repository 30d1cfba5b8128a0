using UnityEngine;

/// <summary>
/// Debug output tagged with a flag (a category number or a Dbg.Flag).
/// </summary>
public class Dbg
{
	public enum Flag
	{
		ALL = 0,
		UI,
		DEV,
		DP_EXTRA,
		OPERATOR,
	}

	public static void Log(int flag, object msg)
	{
		Debug.Log(Format(flag, msg));
	}

	public static void Log(Flag flag, object msg)
	{
		Log((int)flag, msg);
	}

	public static void Warning(int flag, object msg)
	{
		Debug.LogWarning(Format(flag, msg));
	}

	public static void Warning(Flag flag, object msg)
	{
		Warning((int)flag, msg);
	}

	public static void Warning(Color color, object msg)
	{
		Debug.LogWarning(msg);
	}

	public static void Error(int flag, object msg)
	{
		Debug.LogError(Format(flag, msg));
	}

	public static void Error(Flag flag, object msg)
	{
		Error((int)flag, msg);
	}

	public static void Assert(string msg)
	{
		Debug.LogError("Assert : " + msg);
	}

	static string Format(int flag, object msg)
	{
		return "[" + flag + "] " + msg;
	}
}
