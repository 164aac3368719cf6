using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Syndication;

namespace Sunucu
{
    /// <summary>
    /// A WebHttpBehavior that writes an operation's returned SyndicationFeedFormatter as its own type
    /// (Atom10FeedFormatter or Rss20FeedFormatter), as IcerikOzeti needs; Mono's reply formatter writes
    /// only the declared return type and ignores the contract's known types. Every other reply, a
    /// null one included, goes to the standard formatter.
    /// </summary>
    class SyndicationFormatterBehavior : WebHttpBehavior
    {
        protected override IDispatchMessageFormatter GetReplyDispatchFormatter(OperationDescription operationDescription, ServiceEndpoint endpoint)
        {
            return new Formatter(base.GetReplyDispatchFormatter(operationDescription, endpoint));
        }

        class Formatter : IDispatchMessageFormatter
        {
            readonly IDispatchMessageFormatter standart;

            public Formatter(IDispatchMessageFormatter standart)
            {
                this.standart = standart;
            }

            public void DeserializeRequest(Message message, object[] parameters)
            {
                standart.DeserializeRequest(message, parameters);
            }

            public Message SerializeReply(MessageVersion messageVersion, object[] parameters, object result)
            {
                SyndicationFeedFormatter formatter = result as SyndicationFeedFormatter;
                if (formatter == null)
                    return standart.SerializeReply(messageVersion, parameters, result);
                return Message.CreateMessage(messageVersion, null, formatter);
            }
        }
    }
}
