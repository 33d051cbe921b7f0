/*
 * Holds one shared NetworkManager: the first call creates it and optionally connects it, later
 * calls ignore their arguments, and Release clears it only when given that instance.
 */
namespace VNetwork
{
	public class Getter
	{
		static NetworkManager sOnly = null;
		public Getter() {}
		
		public static INetworkManager NetworkManager(string ip,int port,bool directConnect = true)
		{
			if (sOnly != null)
			{
				return sOnly;
			}
			sOnly = new NetworkManager();
			if (directConnect)
			{
				sOnly.Connect(ip,port);
			}
			return sOnly;
		}
		public static void Release(INetworkManager p)
		{
			if (sOnly != p)
				return;

			sOnly.Release();
			sOnly = null;
		}
	}
}
