/*
 * Holds the state that every session type shares and leaves the socket work to subclasses. A
 * caller sets the service, decoder and encoder and then calls Open. The subclass moves the state
 * through SetState and reports events through the fire methods.
 */
using System;

namespace SelriRex
{
    /// <summary>
    /// What every session shares: its address, service, decoder, encoder and state. Subclasses do
    /// the socket work and report through fireOpened/fireClosed/fireException, which forward to the
    /// service (the server node).
    /// </summary>
    public abstract class AbstrSession : ISession
    {
        private string address;
        private int port;
        private ISessionService service;
        private ISessionDecoder decoder;
        private ISessionEncoder encoder;
        /// <summary>
        /// Marked volatile so that a state written on one thread is seen on another without a lock.
        /// A new session counts as closed.
        /// </summary>
        private volatile SessionState state = SessionState.CLOSED;

        protected AbstrSession(string address, int port)
        {
            this.address = address;
            this.port = port;
        }

        public void SetService(ISessionService service) { this.service = service; }
        public ISessionService GetService() { return service; }
        public void SetDecoder(ISessionDecoder decoder) { this.decoder = decoder; }
        public ISessionDecoder GetDecoder() { return decoder; }
        public void SetEncoder(ISessionEncoder encoder) { this.encoder = encoder; }
        public ISessionEncoder GetEncoder() { return encoder; }
        public string GetAddress() { return address; }
        public int GetPort() { return port; }

        public abstract void Open();
        public abstract void Close();
        public abstract void Update();
        public abstract bool Send(AbstrProtocol protocol);

        /// <summary>
        /// Any state other than CLOSED and CONNECTED makes both checks false, so a session in such
        /// a state is neither closed nor available.
        /// </summary>
        public bool isClosed() { return state == SessionState.CLOSED; }
        public bool IsAvailable() { return state == SessionState.CONNECTED; }

        protected void SetState(SessionState state) { this.state = state; }

        protected void fireOpened()
        {
            // With no service set, the event is dropped silently, so SetService has to come before
            // Open for SessionOpened to be seen.
            if (service != null) service.SessionOpened(this);
        }

        protected void fireClosed()
        {
            if (service != null) service.SessionClosed(this);
        }

        protected void fireException(Exception e)
        {
            if (service != null) service.SessionException(this, e);
        }
    }
}
