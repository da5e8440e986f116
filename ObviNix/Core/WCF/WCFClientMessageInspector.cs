/*
 * Gives client-side WCF message inspectors a base class whose two inspection hooks do nothing, so
 * subclasses override only what they need. Inside those hooks, subclasses call SetHeaderValue or
 * GetHeaderValue to reach the HTTP headers of an outgoing message through its
 * HttpRequestMessageProperty.
 */
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;

namespace ObviNix.Core.WCF
{
    public abstract class WCFClientMessageInspector : IClientMessageInspector
    {
        public virtual void AfterReceiveReply(ref Message reply, object correlationState)
        {
        }

        public virtual object BeforeSendRequest(ref Message request, System.ServiceModel.IClientChannel channel)
        {
            return null;
        }

        /// <summary>
        /// Returns the property stored under propName. When none is there, it creates an empty
        /// HttpRequestMessageProperty and adds it to the message, so later header writes are
        /// carried with the request.
        /// </summary>
        HttpRequestMessageProperty GetHttpProperty(ref Message request, string propName)
        {
            HttpRequestMessageProperty httpRequestMessageProperty = null;
            //检索消息的属性    
            if (request.Properties.Count == 0 || !request.Properties.ContainsKey(propName))
            {
                httpRequestMessageProperty = new HttpRequestMessageProperty();
                request.Properties.Add(propName, httpRequestMessageProperty);
            }
            else
            {
                httpRequestMessageProperty = (HttpRequestMessageProperty)request.Properties[propName];
            }

            return httpRequestMessageProperty;
        }

        protected void SetHeaderValue(ref Message request, string headerKey, string headerValue)
        {
            GetHttpProperty(ref request, HttpRequestMessageProperty.Name).Headers[headerKey] = headerValue;
        }

        /// <summary>
        /// Reading also goes through GetHttpProperty, so it can attach an empty property to the
        /// message. A header that is absent comes back as null.
        /// </summary>
        protected string GetHeaderValue(ref Message request, string headerKey)
        {
            return GetHttpProperty(ref request, HttpRequestMessageProperty.Name).Headers[headerKey];
        }
    }
}
