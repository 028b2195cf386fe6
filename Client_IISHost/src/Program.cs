/*
 * Registers ten tools with a service over a WCF channel built from WSHttpBinding, then fetches and
 * prints the service's list of messages before closing the channel.
 */
using System;
using System.Collections;
using System.ServiceModel;
using IISHost_WsHttp;

namespace Client_IISHost
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("DEMONSTRATING COMMUNICATION WITH A SERVICE HOSTED IN IIS USING WSHTTP BINDING\n");

            IToolRegisterService channel = CreateSendChannel("http://localhost/ToolRegisterService/Service1.svc");
            Console.WriteLine("****Registering tools with Server Holster****\n\n");        
            
            // Sends "Tool 0" through "Tool 9" one call at a time, printing each local send time so
            // it can be compared with the server's messages.
            for (int i = 0; i < 10; i++)
            {
                ToolInfo toolInfo = new ToolInfo();
                String tool = "Tool " + i;
                toolInfo.toolName = tool;

                Console.WriteLine("{0} sent at {1}", tool, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                channel.RegisterToolWithHolster(toolInfo);
            }

            Console.WriteLine("\n\n****Message from Server****\n\n");
            ArrayList list = channel.GetRecvTimeList();
            // Each element is cast to String, so a non-string entry would throw
            // InvalidCastException.
            foreach (String msgRecv in list)
            {
                Console.WriteLine(msgRecv);
            }
            ((IClientChannel)channel).Close();

        }

        public static IToolRegisterService CreateSendChannel(string url)
        {
            // Uses no security and turns on reliable sessions; the service's binding must match
            // for calls to succeed.
            WSHttpBinding binding = new WSHttpBinding(SecurityMode.None, true);
            EndpointAddress address = new EndpointAddress(url);
            ChannelFactory<IToolRegisterService> factory = new ChannelFactory<IToolRegisterService>(binding, address);
            return factory.CreateChannel();
        }

    }
}
