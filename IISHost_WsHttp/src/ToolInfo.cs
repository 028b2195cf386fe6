/*
 * Defines the serializable tool record, with name, path and description, that clients send for
 * registration.
 */
using System.Runtime.Serialization;

namespace IISHost_WsHttp
{
    [DataContract]
    public class ToolInfo
    {
        [DataMember]
        public string toolName { get; set; }

        [DataMember]
        public string toolPath { get; set; }

        [DataMember]
        public string toolDesc { get; set; }
    }
}
