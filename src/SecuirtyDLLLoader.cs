using System.Reflection;

/// <summary>
/// Loads the security library from the bytes it is given.
/// </summary>
public static class SecuirtyDLLLoader
{
	public static Assembly LoadSecurityDLL(byte[] data)
	{
		return Assembly.Load(data);
	}
}
