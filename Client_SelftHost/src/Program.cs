using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using SelfHosting_netTcp;

namespace Client_SelftHost
{
    class Program
    {
        static void Main(string[] args)
        {
            System.Console.WriteLine("DEMONSTRATING COMMUNICATION WITH A SERVICE THAT IS SELF-HOSTED USING NET-TCP BINDING\n");

            // Create the channel.
            IToolRegisterService serviceProxy = CreateSendChannel("net.tcp://localhost:8080/SelfHosting_netTcp/ToolRegisterService/");

            Console.WriteLine("****Registering tools with Server Holster****\n");
            // Send some messages to the service.
            for (int i = 0; i < 10; i++)
            {
                // A fresh ToolInfo each pass, so no earlier tool's fields carry into the next
                // registration.
                ToolInfo tool = new ToolInfo();
                string toolName = "Tool " + i;
                tool.toolName = toolName;
                Console.WriteLine("{0} sent at {1}", toolName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                // Each call goes out only after the console line above it, so the printed time is
                // just before sending; with no timeout set here, a stalled call blocks until the
                // binding default elapses.
                serviceProxy.RegisterToolWithHolster(tool);
            }

            ((IClientChannel)serviceProxy).Close();
            System.Console.WriteLine();
        }

        public static IToolRegisterService CreateSendChannel(string url)
        {
            // Create the binding, which is needed for the endpoint.
            NetTcpBinding sendBinding = new NetTcpBinding();

            // Create the endpoint address.
            EndpointAddress sendEndpointAddress = new EndpointAddress(url);

            // Create the channel factory.
            ChannelFactory<IToolRegisterService> factory = new ChannelFactory<IToolRegisterService>(sendBinding, sendEndpointAddress);

            // The factory is not stored; Main closes the returned channel.
            return factory.CreateChannel();

        }
    }
}
