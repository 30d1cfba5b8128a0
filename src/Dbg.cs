using UnityEngine;

/// <summary>
/// Debug output tagged with a category: a number, or a value of Dbg's own enums or the game's
/// (DbgWorker, DbgCat, MsgLevel ...).
/// </summary>
public class Dbg
{
	public enum Flag
	{
		UI,
	}

	public enum Type
	{
		DEV,
	}

	public enum DP
	{
		DP_EXTRA,
	}

	public static void Log(int flag, object msg)
	{
		Debug.Log(Format(flag, msg));
	}

	public static void Log(System.Enum flag, object msg)
	{
		Debug.Log(Format(flag, msg));
	}

	public static void Warning(int flag, object msg)
	{
		Debug.LogWarning(Format(flag, msg));
	}

	public static void Warning(System.Enum flag, object msg)
	{
		Debug.LogWarning(Format(flag, msg));
	}

	public static void Warning(Color color, object msg)
	{
		Debug.LogWarning(msg);
	}

	public static void Error(int flag, object msg)
	{
		Debug.LogError(Format(flag, msg));
	}

	public static void Error(System.Enum flag, object msg)
	{
		Debug.LogError(Format(flag, msg));
	}

	public static void Assert(string msg)
	{
		Debug.LogError("Assert : " + msg);
	}

	static string Format(object flag, object msg)
	{
		return "[" + flag + "] " + msg;
	}
}
