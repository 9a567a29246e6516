// Stand-in for the Photon game server's client: the table is joined before this scene, the host
// sets the ping that the server would measure, and a disconnect goes through at once.
namespace Photon.Pun {
	public static class PhotonNetwork {
		public static bool connected = true;
		public static int ping;

		public static int GetPing() { return ping; }

		public static void Disconnect() { connected = false; }
	}
}
