/*
 * xUnit tests check SystemInfo readings against /proc/meminfo and fixed ranges, and drive the
 * WRISP2OMMediator proxy against an in-process WRISP2OMMediatorService. xUnit builds a new
 * WRISP2OMMediatorTests instance for each test, so each test starts its own service on a free
 * loopback port and stops it in Dispose, and ticket and record numbers start at 1.
 * GetTicketNoCompleted wraps the event-based async call in a task.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using RENVELIN.RD.Cool.SystemInfoLib.Stubs;
using Xunit;

namespace RENVELIN.RD.Cool.SystemInfoLib.Tests
{
    public class SystemInfoTests
    {
        [Fact]
        public void GetCPUSerialGivesHexId()
        {
            Assert.Matches("^[0-9A-F]+$", SystemInfo.GetCPUSerial());
        }

        [Fact]
        public void GetTotalPhsicalMemoryGivesMemTotalInMB()
        {
            // /proc/meminfo gives kB, so 8388608 kB is expected as 8192 MB; the stub's
            // Win32_ComputerSystem reports the same MemTotal times 1024, in bytes.
            Assert.Equal(double.Parse(Regex.Match(File.ReadAllText("/proc/meminfo"), "MemTotal:\\s+(\\d+)").Groups[1].Value) / 1024, SystemInfo.GetTotalPhsicalMemory());
        }

        [Fact]
        public void GetAvailableMemoryLiesAboveZeroAndWithinTotal()
        {
            // Install must run before the reading so that the Memory category exists; the lower
            // bound of 1 makes a zero reading fail.
            MemoryCounter.Install();
            Assert.InRange(SystemInfo.GetAvailableMemory(), 1, SystemInfo.GetTotalPhsicalMemory());
        }

        [Fact]
        public void GetProcessoTimeIsAPercentage()
        {
            Assert.InRange(SystemInfo.GetProcessoTime(), 0, 100);
        }
    }

    public class WRISP2OMMediatorTests : IDisposable
    {
        private readonly WRISP2OMMediatorService Service;
        private readonly WRISP2OMMediator Mediator;

        public WRISP2OMMediatorTests()
        {
            // Binding port 0 lets the OS pick a free port, which is read and released so
            // HttpListener can take it.
            TcpListener Free = new TcpListener(IPAddress.Loopback, 0);
            Free.Start();
            string Prefix = "http://localhost:" + ((IPEndPoint)Free.LocalEndpoint).Port + "/cp/";
            Free.Stop();
            Service = new WRISP2OMMediatorService(Prefix);
            Service.Start();
            // HttpListener serves every path under the prefix, and the service routes only on the
            // SOAP body's element name, so the asmx path reaches it.
            Mediator = new WRISP2OMMediator(Prefix + "WRISP2OMMediator.asmx");
        }

        public void Dispose()
        {
            Service.Stop();
        }

        [Fact]
        public async Task GetTicketNoGivesANewTicketEachCall()
        {
            // Array elements are evaluated left to right, so the synchronous call gets ticket 1
            // and the event-based call gets 2.
            Assert.Equal(new[] { "1", "2" }, new[] { Mediator.GetTicketNo("S01", "user"), (await GetTicketNoCompleted()).Result });
            // The service keeps the whole call element, whose Value joins its children's text, so
            // the arguments S01 and user read as S01user.
            Assert.Equal("S01user", Service.Tickets[0].Value);
        }

        [Fact]
        public void SaveEGSPInvokeReturnsTheRecordNumber()
        {
            // With no callback or state, EndSaveEGSPInvoke waits for the reply; 1 is the first
            // record on this test's fresh service.
            Assert.Equal("1", Mediator.EndSaveEGSPInvoke(Mediator.BeginSaveEGSPInvoke("SID01", null, null)));
            Assert.Equal("SID01", Service.Invokes[0].Value);
        }

        [Fact]
        public async Task UnreachableServiceGivesWebException()
        {
            Service.Stop();
            Assert.Throws<WebException>(() => Mediator.GetTicketNo("S01", "user"));
            GetTicketNoCompletedEventArgs Completed = await GetTicketNoCompleted();
            // A failed async call carries its exception in Error, and reading Result then throws
            // TargetInvocationException wrapping it.
            Assert.IsType<WebException>(Completed.Error);
            Assert.Throws<TargetInvocationException>(() => Completed.Result);
        }

        private async Task<GetTicketNoCompletedEventArgs> GetTicketNoCompleted()
        {
            TaskCompletionSource<GetTicketNoCompletedEventArgs> Done = new TaskCompletionSource<GetTicketNoCompletedEventArgs>();
            // The handler is attached before the call starts so the completion event cannot be
            // missed.
            Mediator.GetTicketNoCompleted += (sender, e) => Done.SetResult(e);
            Mediator.GetTicketNoAsync("S01", "user");
            // If the ten-second delay finishes first, Assert.Same fails the test instead of
            // letting it hang.
            Assert.Same(Done.Task, await Task.WhenAny(Done.Task, Task.Delay(10000)));
            return Done.Task.Result;
        }
    }
}
