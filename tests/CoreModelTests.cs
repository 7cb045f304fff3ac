/*
 * Tests the two singletons: argument parsing, and the unit connection, with a local TcpListener on
 * port 9600 acting as the unit and sending lines.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using FenveLia.FA9600.Core.Models;
using FenveLia.FA9600.Enums.Status;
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
            // "/DEBUG" is removed first, so "Launcher1" becomes the second remaining argument and
            // is taken as the launcher name.
            arguments.Parse(new[] { "127.0.0.1", "/DEBUG", "Launcher1" });
            Assert.Equal(IPAddress.Loopback, arguments.IPAddress);
            Assert.Equal("Launcher1", arguments.LauncherName);
            Assert.True(arguments.DebugMode);

            // "unit-a" fails IP parsing, and a single argument leaves no launcher name.
            arguments.Parse(new[] { "unit-a" });
            Assert.Null(arguments.IPAddress);
            Assert.Null(arguments.LauncherName);
            Assert.False(arguments.DebugMode);
        }

        [Fact]
        public void InitializeFillsTheModelFromTheUnitsLines()
        {
            // Started before Initialize so that the background connect finds a listener.
            var listener = new TcpListener(IPAddress.Loopback, 9600);
            listener.Start();
            StartUpArguments.Instance.Parse(new[] { "127.0.0.1" });
            var model = FACoreModel.Instance;
            model.Initialize();
            using (var unit = listener.AcceptTcpClient())
            {
                var writer = new StreamWriter(unit.GetStream()) { AutoFlush = true };
                // "Hot" and "2" are not member names and "Other" is not a known key, so only the
                // first Thermal line and UnitName change the model.
                writer.Write("Thermal=Status_Warning\nThermal=Hot\nThermal=2\nOther=x\nUnitName=Unit1\n");
                // UnitName comes last and lines are applied in order, so once it appears, the
                // Thermal lines have been handled.
                Assert.True(SpinWait.SpinUntil(() => model.Parameter.Setting.Common.Unit.UnitName == "Unit1", TimeSpan.FromSeconds(5)));
                Assert.True(model.Connected);
                Assert.Equal(ThermalStatus.Status_Warning, model.Parameter.Status.Common.UnitStatus.Thermal);
            }
            listener.Stop();
            // Disposing the accepted client closes the connection; ReadLine then returns null, and
            // the finally block resets Connected.
            Assert.True(SpinWait.SpinUntil(() => !model.Connected, TimeSpan.FromSeconds(5)));
        }
    }
}
