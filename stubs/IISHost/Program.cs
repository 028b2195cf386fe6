// Stand-in for IIS, which is not on these machines: it does IIS's part and no more. It hosts the
// service that IISHost_WsHttp/Service1.svc names at the address IIS would give it, with the
// binding of its Web.config set in code (Mono cannot apply a named wsHttpBinding from a config
// file), and stops on Enter.
using System;
using System.ServiceModel;
using IISHost_WsHttp;

namespace IISHost
{
    class Program
    {
        static void Main()
        {
            const string url = "http://localhost/ToolRegisterService/Service1.svc";
            using (ServiceHost host = new ServiceHost(typeof(ToolRegisterService)))
            {
                host.AddServiceEndpoint(typeof(IToolRegisterService), new WSHttpBinding(SecurityMode.None, true), url);
                host.Open();
                Console.WriteLine("IIS stand-in listening at {0}; press Enter to stop", url);
                Console.ReadLine();
            }
        }
    }
}
