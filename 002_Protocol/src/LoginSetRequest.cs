/*
 * Sends request id 3842 (SET_LOGIN_REQ) with an empty body.
 */
using SelriRex;
using Protocol;
public class LoginSetRequest : AbstrGameRequest
{
	public LoginSetRequest() : base(3842)
	{
	}

	protected override void WriteToEntity(DataStreamWriter writer)
	{
	}
}
