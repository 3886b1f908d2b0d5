/*
 * Base for requests, whose body read hook is sealed empty, so reading fills only the header and
 * subclasses supply just WriteToEntity.
 */
namespace SelriRex
{
    public abstract class AbstrGameRequest : AbstrGameProtocol
    {
        public AbstrGameRequest(int messageId) : base(messageId)
        {
        }

        public AbstrGameRequest() : base()
        {
        }

        protected sealed override void ReadFromEntity(DataStreamReader reader)
        {
        }
    }
}
