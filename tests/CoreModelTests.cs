using System.Net;
using FenveLia.FA9600.Core.Models;
using Xunit;

namespace FenveLia.FA9600.Tests
{
    // StartUpArguments and FACoreModel are singletons: their tests share one class, so they run in turn.
    public class CoreModelTests
    {
        [Fact]
        public void ParseTakesAddressLauncherNameAndDebugInAnyCase()
        {
            var arguments = StartUpArguments.Instance;
            arguments.Parse(new[] { "127.0.0.1", "/DEBUG", "Launcher1" });
            Assert.Equal(IPAddress.Loopback, arguments.IPAddress);
            Assert.Equal("Launcher1", arguments.LauncherName);
            Assert.True(arguments.DebugMode);

            arguments.Parse(new[] { "unit-a" });
            Assert.Null(arguments.IPAddress);
            Assert.Null(arguments.LauncherName);
            Assert.False(arguments.DebugMode);
        }
    }
}
