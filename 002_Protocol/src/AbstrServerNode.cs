/*
 * Base for a connection endpoint that owns one session. Connect asks the subclass to build a
 * session through CreateSession and then opens it. Update, Send and Close forward to that session
 * and do nothing until one exists. Subclasses supply the session callbacks and the node type.
 */
using System;
using SelriRex;

internal abstract class AbstrServerNode : ISessionService
{
	private ISession session;

	public ISession Session
	{
		get
		{
			return session;
		}
		set
		{
			session = value;
		}
	}

	public void Connect(string address, int port)
	{
		session = CreateSession(address, port);
		session.Open();
	}

	public void Disconnect()
	{
		session.Close();
	}

	public void Update()
	{
		if (session == null)
		{
			return;
		}
		session.Update();
	}

	public virtual void Send(AbstrProtocol packet)
	{
		if (session == null)
		{
			return;
		}
		session.Send(packet);
	}

	public void Close()
	{
		if (session == null)
		{
			return;
		}
		session.Close();
	}

	public abstract ISession CreateSession(string address, int port);

	public abstract void SessionOpened(ISession session);

	public abstract void SessionClosed(ISession session);

	public abstract void SessionException(ISession session, Exception e);

	public abstract ServerNode Type();
}
