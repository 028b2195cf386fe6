/*
 * Exposes a WCF contract for registering tools and reading back their receive times.
 * ToolRegisterService logs each incoming ToolInfo to the console and stores it in toolList. It
 * also stores a timestamped line in toolRecvTimeList, which GetRecvTimeList returns. Both lists
 * belong to one service instance, so what callers see depends on how long the host keeps it.
 */
using System;
using System.Collections;
using System.Text;
using System.ServiceModel;

namespace IISHost_WsHttp
{

    [ServiceContract] // defines a service interface
    public interface IToolRegisterService
    {
        [OperationContract]//in the interface define the operation contract which is exposed through this service operation declared
        void RegisterToolWithHolster(ToolInfo toolInfo);

        [OperationContract]
        ArrayList GetRecvTimeList();
    }

    [ServiceBehavior]
    public class ToolRegisterService : IToolRegisterService
    {
        ArrayList toolList = null;
        ArrayList toolRecvTimeList = null;

        /// <summary>
        /// Both lists start empty each time a service instance is created.
        /// </summary>
        public ToolRegisterService()
        {
            if (toolList == null)
                toolList = new ArrayList();
            if (toolRecvTimeList == null)
                toolRecvTimeList = new ArrayList();
        }

        public void RegisterToolWithHolster(ToolInfo toolInfo)
        {
            Console.WriteLine("{0} Registered at {1}",toolInfo.toolName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            toolList.Add(toolInfo);

            StringBuilder recvTime = new StringBuilder();
            // A tool named Drill yields "Tool Drill received at : " followed by the time in
            // yyyy-MM-dd HH:mm:ss.fff format.
            recvTime.Append("Tool ").Append(toolInfo.toolName).Append(" ").Append(
                        "received at : ").Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            toolRecvTimeList.Add(recvTime.ToString());
        }

        public ArrayList GetRecvTimeList()
        {
            // Holds one entry per registration on this instance, in arrival order.
            return toolRecvTimeList;
        }

    }
}
