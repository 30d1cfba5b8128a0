/// <summary>
/// Fixed values of the data exchanged with the server.
/// </summary>
public class NetData
{
	/// <summary>
	/// Team deck types. InfoMgr keeps the teams in this order, so a type minus 1 is its list index.
	/// </summary>
	public class UTYPE_INFO_TEAM
	{
		public const int PVE = 1;
		public const int PVP = 2;
		public const int WORLDBOSS = 3;
		public const int FARM = 4;
		public const int INFINITE = 5;
	}
}
