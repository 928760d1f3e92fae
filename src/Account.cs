namespace Kolotibablo
{
	internal class Account
	{
		internal int Index;
		internal string Username;
		internal string Password;
		internal string Server;
		internal bool Useproxy;
		internal string IpProxy;
		internal int ProxyPort;
	}
}
