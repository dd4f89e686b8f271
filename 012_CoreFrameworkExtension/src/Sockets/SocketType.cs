/*
 * Lists socket kinds, with Unknown set to -1 and the others numbered 1 to 5.
 */
namespace Core.Framework.Extension.Sockets
{
	public enum SocketType
	{
		Unknown = -1,
		Stream = 1,
		Dgram = 2,
		Raw = 3,
		Rdm = 4,
		Seqpacket = 5,
	}
}
