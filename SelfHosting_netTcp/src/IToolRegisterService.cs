/*
 * Package Operations:
 * -------------------
 * This package defines an interface to support remote operations on an object.
 * - That object exposes these methods in the interface.
 * - The object's type must implement the interface.
 * Client and Server code only use types defined in this interface.
 */

using System.Collections;
using System.ServiceModel;

namespace SelfHosting_netTcp
{
    /// <summary>
    /// Clients and server share only this contract and the data contract types it names.
    /// </summary>
    [ServiceContract]
    public interface IToolRegisterService
    {
        [OperationContract]
        void RegisterToolWithHolster(ToolInfo toolInfo);

        /// <summary>
        /// The whole list is serialized in each reply.
        /// </summary>
        [OperationContract]
        ArrayList GetToolList();
    }
}
