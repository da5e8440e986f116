using System.Runtime.Serialization;


namespace ObviNix.Core.ViewModels.Base
{
    /// <summary>
    /// This class represents a service error.
    /// </summary>
    [DataContract]
    public class ServiceErrorVM
    {
        /// <summary>
        /// Gets or sets the code associated with the error.
        /// </summary>
        /// <value>The code.</value>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the message associated with the error.
        /// </summary>
        /// <value>The message.</value>
        [DataMember]
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets the message shown to the final user.
        /// </summary>
        /// <value>The user message.</value>
        [DataMember]
        public string UserMessage { get; set; }

        /// <summary>
        /// Defines if the exception can be thrown.
        /// </summary>
        [DataMember]
        public bool ThrowException { get; set; }
    }
}
