/*
 * Builds and owns one lazily created WCF client proxy of type CLIENT. On the first read of Client,
 * the endpoint address is taken from URL, or URL is filled in from configuration. Then SSL and
 * binding settings, the subclass defaults, the timeout overrides and an optional endpoint behavior
 * are applied, in that order. Subclasses supply the two binding names and may override the
 * certificate, password, defaults and behavior hooks.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;

namespace ObviNix.Core.WCF
{
    public abstract class WCFClientWrapperBase<CLIENT, CHANNEL> : IDisposable
        where CLIENT : ClientBase<CHANNEL>, new()
        where CHANNEL : class
    {
        private const string HTTPS_SCHEMA = "https";

        /// <summary>
        /// Cached proxy. It is null until Client is first read, and null again after Dispose.
        /// </summary>
        CLIENT client;

        /// <summary>
        /// A timeout left at TimeSpan.Zero, the default, is not applied, so the copied binding
        /// keeps its own value.
        /// </summary>
        public TimeSpan OpenTimeout { get; set; }
        public TimeSpan CloseTimeout { get; set; }
        public TimeSpan SendTimeout { get; set; }
        public TimeSpan ReceiveTimeout { get; set; }

        public string URL { get; set; }

        public bool IsHttps
        {
            get
            {
                if (!string.IsNullOrEmpty(URL))
                {
                    return new Uri(URL).Scheme == HTTPS_SCHEMA;
                }

                return false;
            }
        }

        protected CLIENT Client
        {
            get
            {
                if (client == null)
                {
                    client = new CLIENT();
                    // An explicit URL overrides the configured address. Otherwise URL is filled
                    // from configuration, so IsHttps can read it during SSL setup.
                    if (!string.IsNullOrEmpty(URL))
                        client.Endpoint.Address = new System.ServiceModel.EndpointAddress(new System.Uri(URL));
                    else
                        URL = client.Endpoint.Address.Uri.ToString();

                    // SSL setup may replace the endpoint binding, so it must run before the
                    // binding is copied below.
                    SetSSLConfiguration(client);
                    SetDefaultClientConfiguration(client);

                    // Wrapping the final binding in a CustomBinding lets the four timeouts be set
                    // the same way, whatever binding type the endpoint ended up with.
                    CustomBinding newBinding = new CustomBinding(client.Endpoint.Binding);
                    if (OpenTimeout != default(TimeSpan))
                        newBinding.OpenTimeout = OpenTimeout;
                    if (CloseTimeout != default(TimeSpan))
                        newBinding.CloseTimeout = CloseTimeout;
                    if (SendTimeout != default(TimeSpan))
                        newBinding.SendTimeout = SendTimeout;
                    if (ReceiveTimeout != default(TimeSpan))
                        newBinding.ReceiveTimeout = ReceiveTimeout;
                    client.Endpoint.Binding = newBinding;

                    var behavior = GetEndpointBehavior();
                    if (behavior != null)
                        client.Endpoint.Behaviors.Add(behavior);
                }

                return client;
            }
        }

        protected virtual string SSLCertificatePassword { get { return null; } }
        /// <summary>
        /// Https连接时使用证书
        /// </summary>
        protected virtual void SetSSLConfiguration(CLIENT client)
        {
            // When this is called from Client, the field this.client already holds the same
            // instance as the parameter. The certificate therefore goes onto that proxy's channel
            // factory.
            if (IsHttps)
            {
                var certificateBytes = GetSSLCertificateBytes(client);
                if (certificateBytes != null)
                    this.client.ChannelFactory.Credentials.ClientCertificate.Certificate = new X509Certificate2(certificateBytes, SSLCertificatePassword);
            }

            //调整绑定属性
            if (client.Endpoint.Binding is WSHttpBinding)
            {
                var binding = client.Endpoint.Binding as WSHttpBinding;
                if (IsHttps)
                    binding.Security.Mode = SecurityMode.Transport;
                else
                    binding.Security.Mode = SecurityMode.None;
            }
            else if (client.Endpoint.Binding is CustomBinding)
            {
                // A CustomBinding is replaced by the configured binding named by HttpsBindingName
                // or HttpBindingName.
                var binding = client.Endpoint.Binding as CustomBinding;

                if (IsHttps)
                {
                    client.Endpoint.Binding = ResolveBinding(HttpsBindingName);
                }
                else
                {
                    client.Endpoint.Binding = ResolveBinding(HttpBindingName);
                }
            }
        }

        BindingsSection GetBindingsSection(string path)
        {
            var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            return ServiceModelSectionGroup.GetSectionGroup(config).Bindings;
        }

        public abstract string HttpsBindingName { get; }

        public abstract string HttpBindingName { get; }

        /// <summary>
        /// Reads the bindings section of the executable's configuration file and walks each binding
        /// collection. At the first collection with an entry of this name, it creates an instance
        /// of that collection's binding type and applies the configured settings to it. Returns
        /// null when no collection has the name.
        /// </summary>
        protected Binding ResolveBinding(string name)
        {
            var bindingsSection = GetBindingsSection(name);
            foreach (BindingCollectionElement bindingElementCollection in bindingsSection.BindingCollections)
            {
                if (bindingElementCollection.ConfiguredBindings.Any(c => c.Name == name))
                {
                    var configuredBinding = bindingElementCollection.ConfiguredBindings
                        .Where(c => c.Name == name).FirstOrDefault();

                    Binding binding = (Binding)Activator.CreateInstance(bindingElementCollection.BindingType);
                    binding.Name = configuredBinding.Name;

                    configuredBinding.ApplyConfiguration(binding);

                    return binding;
                }
            }

            return null;
        }

        /// <summary>
        /// Hook that runs on the new proxy after SSL setup and before the timeout overrides.
        /// </summary>
        protected virtual void SetDefaultClientConfiguration(CLIENT client)
        {             
        }

        /// <summary>
        /// Returning null leaves no client certificate set. Any bytes returned are loaded together
        /// with SSLCertificatePassword.
        /// </summary>
        protected virtual byte[] GetSSLCertificateBytes(CLIENT client)
        {
            return null;
        }


        protected virtual WCFEndpointBehaviorBase GetEndpointBehavior()
        {
            return null;
        }

        /// <summary>
        /// Closes the client (aborts it when faulted or when closing fails) and drops the reference,
        /// so the next Client access builds a new client.
        /// </summary>
        public void Dispose()
        {
            if (client != null)
            {
                try
                {
                    // Closing a faulted channel does not complete normally, so a faulted channel
                    // is aborted instead. A Close that throws is also followed by Abort.
                    if (client.State == CommunicationState.Faulted)
                        client.Abort();
                    else
                        client.Close();
                }
                catch (CommunicationException)
                {
                    client.Abort();
                }
                catch (TimeoutException)
                {
                    client.Abort();
                }
            }
            client = default(CLIENT);
        }
    }
}
