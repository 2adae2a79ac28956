using System;
using System.Linq;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Xml;

namespace MILELOR.Food.WindowsPOSSrv
{
    /// <summary>
    /// webHttp for IIOSAndroid. Mono's request formatter reads only the first member of a wrapped JSON body, so the
    /// other parameters of IOSAndroidRequest(json, md5, key, action) failed the call; this one takes each member by
    /// its name, as .NET does. Replies are formatted as before.
    /// </summary>
    public class WrappedJsonBehavior : WebHttpBehavior
    {
        protected override IDispatchMessageFormatter GetRequestDispatchFormatter(OperationDescription operation, ServiceEndpoint endpoint)
        {
            return new WrappedJsonFormatter(operation);
        }

        private class WrappedJsonFormatter : IDispatchMessageFormatter
        {
            private readonly OperationDescription operation;

            public WrappedJsonFormatter(OperationDescription operation)
            {
                this.operation = operation;
            }

            public void DeserializeRequest(Message message, object[] parameters)
            {
                XmlDictionaryReader reader = message.GetReaderAtBodyContents();
                reader.ReadStartElement("root");
                while (reader.IsStartElement())
                {
                    MessagePartDescription part = operation.Messages[0].Body.Parts.FirstOrDefault(p => p.Name == reader.LocalName);
                    if (part == null)
                        reader.Skip();
                    else
                        parameters[part.Index] = reader.ReadElementContentAsString();
                }
            }

            public Message SerializeReply(MessageVersion messageVersion, object[] parameters, object result)
            {
                throw new NotSupportedException();
            }
        }
    }
}
