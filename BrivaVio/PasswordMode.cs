/*
 * Names two password modes, POST and HTTP, with no other members.
 */
using Quavitix.Crypto;

namespace BrivaVio
{
	public enum PasswordMode
	{
		POST,
		HTTP
	}
}
