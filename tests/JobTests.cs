/*
 * Runs end-to-end tests: each starts a service program under mono, waits until its output shows a
 * ready marker, runs a client program to completion, then stops the service by writing a newline
 * to its standard input. Run returns the collected service output, client output and client exit
 * code, and AssertToolsInOrder checks that lines for tools 0 through 9 appear in order.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

namespace Tests
{
    // One class, so the tests that start a service run one at a time and never share a port.
    public class JobTests
    {
        static Process Mono(string exe, bool keepInput)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe);
            // The path is quoted so a base directory containing spaces stays one argument to mono.
            return Process.Start(new ProcessStartInfo("mono", "\"" + path + "\"")
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = keepInput
            });
        }

        // Starts the service, waits for its ready line, runs the client to its end, then stops the
        // service with a newline. Returns the service's output, the client's output and exit code.
        static (string, string, int) Run(string serviceExe, string ready, string clientExe)
        {
            Process service = Mono(serviceExe, true);
            StringBuilder serviceOut = new StringBuilder();
            string line;
            // The ready line itself is not kept; null means the service closed its output before
            // printing the marker.
            while ((line = service.StandardOutput.ReadLine()) != null && !line.Contains(ready))
                serviceOut.AppendLine(line);
            Assert.True(line != null, "service exited before it listened:\n" + serviceOut);
            Process client = Mono(clientExe, false);
            // Reading all client output before WaitForExit keeps the client from blocking on a
            // full output pipe.
            string clientOut = client.StandardOutput.ReadToEnd();
            client.WaitForExit();
            // The newline ends the service's wait for input; its remaining output is then read
            // before waiting for exit.
            service.StandardInput.WriteLine();
            serviceOut.Append(service.StandardOutput.ReadToEnd());
            service.WaitForExit();
            return (serviceOut.ToString(), clientOut, client.ExitCode);
        }

        static void AssertToolsInOrder(string output, string format, int from = 0)
        {
            for (int i = 0; i < 10; i++)
            {
                // Each search starts at the previous match, so if "Tool 3" is found at index 120,
                // "Tool 4" must occur at 120 or later.
                from = output.IndexOf(string.Format(format, i), from);
                Assert.True(from >= 0, string.Format(format, i) + " missing or out of order in:\n" + output);
            }
        }

        [Fact]
        public void SelfHostedClientRegistersTenTools()
        {
            var (service, client, exit) = Run("SelfHosting_netTcp.exe", "Service started", "Client_SelftHost.exe");
            Assert.Equal(0, exit);
            AssertToolsInOrder(client, "Tool {0} sent at");
            AssertToolsInOrder(service, "Tool {0} Registered at");
        }

        [Fact]
        public void IisHostedClientPrintsTenReceiveTimes()
        {
            var (service, client, exit) = Run("IISHost.exe", "listening", "Client_IISHost.exe");
            Assert.Equal(0, exit);
            int header = client.IndexOf("****Message from Server****");
            Assert.True(header >= 0, client);
            // Searching from the header's index ignores any matching text printed before the
            // header.
            AssertToolsInOrder(client, "Tool Tool {0} received at : ", header);
            AssertToolsInOrder(service, "Tool {0} Registered at");
        }
    }
}
