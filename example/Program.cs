/*
 * Prints the CPU serial, total and available memory and processor time from SystemInfo, then sends
 * two calls through a WRISP2OMMediator proxy using command-line arguments. MemoryCounter.Install
 * runs first and creates the Memory counter category if it is absent.
 */
using System;

namespace RENVELIN.RD.Cool.SystemInfoLib.Example
{
    public class Program
    {
        public static void Main(string[] args)
        {
            MemoryCounter.Install();
            Console.WriteLine("CPU serial: " + SystemInfo.GetCPUSerial());
            Console.WriteLine("Total memory (MB): " + SystemInfo.GetTotalPhsicalMemory());
            Console.WriteLine("Available memory (MB): " + SystemInfo.GetAvailableMemory());
            Console.WriteLine("Processor time (%): " + SystemInfo.GetProcessoTime());
            WRISP2OMMediator Mediator = new WRISP2OMMediator();
            // With fewer than three arguments, the first missing index throws
            // IndexOutOfRangeException, after the system readings have already printed.
            Console.WriteLine("Ticket: " + Mediator.GetTicketNo(args[0], args[1]));
            Console.WriteLine("EGSP invoke: " + Mediator.SaveEGSPInvoke(args[2]));
        }
    }
}
