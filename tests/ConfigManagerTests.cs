/*
 * ConfigManager is checked on two points. IsLocal must decide whether a URL names this machine,
 * whatever its scheme. AllServices must read each .USVC file in the Components folder, with the
 * service entries it declares and the assembly beside it.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace CALNERO.SharedUtilities.Tests
{
    public class ConfigManagerTests
    {
        [Fact]
        public void LocalhostThisHostAndItsAddressesAreLocal()
        {
            string host = Dns.GetHostName();
            // First throws when the host has no IPv4 address, so the test needs one.
            IPAddress address = Dns.GetHostAddresses(host).First(a => a.AddressFamily == AddressFamily.InterNetwork);
            Assert.True(ConfigManager.IsLocal("http://localhost:9998"));
            // The upper-cased host name must still count as local.
            Assert.True(ConfigManager.IsLocal("http://" + host.ToUpperInvariant() + ":9998"));
            Assert.True(ConfigManager.IsLocal("tcp://" + address + ":9997"));
            // A documentation address: only compared, never contacted.
            Assert.False(ConfigManager.IsLocal("http://192.0.2.10:9998"));
        }

        [Fact]
        public void ServiceComponentsBesideTheProgramAreListedWithTheirServicesAndAssembly()
        {
            string folder = Path.Combine(TestFiles.BaseDir, "Components");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Orders.USVC"),
                "<configuration><system.serviceModel><services>" +
                "<!-- order services -->" +
                "<service name=\"Orders.OrderService\" contract=\"Orders.IOrderService\" />" +
                "<service name=\"Orders.StockService\" contract=\"Orders.IStockService\" />" +
                "</services></system.serviceModel></configuration>");
            // The log4net assembly is copied in as Orders.dll, so the assembly found beside
            // Orders.USVC reports the name log4net from its own metadata.
            File.Copy(Path.Combine(TestFiles.BaseDir, "log4net.dll"), Path.Combine(folder, "Orders.dll"), true);

            ComponentServiceDescription component = ConfigManager.AllServices.Single(c => c.SVCFileName.EndsWith("Orders.USVC"));
            Assert.Equal(new[] { "Orders.OrderService", "Orders.StockService" }, component.Services.Select(s => s.Name));
            Assert.Equal(new[] { "Orders.IOrderService", "Orders.IStockService" }, component.Services.Select(s => s.contract));
            Assert.Equal("log4net", component.AssemblyComponentFile.GetName().Name);
        }
    }
}
