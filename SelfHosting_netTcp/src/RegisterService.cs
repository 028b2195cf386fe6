/*
 * Package Operations:
 * -------------------
 * This service provides:
 * - Service to ToolAgent for registering the tool with Holster server.
 *   and returns the toolList.
 */

using System;
using System.Collections;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace SelfHosting_netTcp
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

    /// <summary>
    /// The list lives in each service instance, and no InstanceContextMode is set here, so
    /// GetToolList only sees tools registered on the instance WCF routes the call to.
    /// </summary>
    [ServiceBehavior]
    public class ToolRegisterService : IToolRegisterService
    {
        private ArrayList toolList = null;

        public ToolRegisterService()
        {
            if(toolList == null)            
                toolList = new ArrayList();
        }

        /*----< register the tool with tool holster >------*/
        public void RegisterToolWithHolster(ToolInfo toolInfo)
        {
            // A null toolInfo throws here, before anything is added.
            Console.WriteLine("{0} Registered at {1}", toolInfo.toolName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            // Duplicates are not checked, so registering the same tool twice lists it twice.
            toolList.Add(toolInfo);
        }

        /*-------< return the tool list >--------*/
        public ArrayList GetToolList()
        {
            // Over the contract, WCF serializes the list, so a remote caller receives a snapshot.
            return toolList;
        }

        public static void Main()
        {
            Console.WriteLine("SELF HOSTING USING NET-TCP BINDING\n");
            // No base address or endpoint is given here, so Open depends on the application
            // configuration for them.
            using (ServiceHost host = new ServiceHost(typeof(ToolRegisterService)))
            {
                host.Open();
                Console.Write("\n  ToolRegister Service started");
                Console.Write("\n ============================\n");
                Console.Write("\n  Press Enter to terminate service:\n\n");
                // This blocks until input arrives; leaving the using block then closes the host.
                Console.Read();
                Console.Write("\n");
            }
        }
    }
}
