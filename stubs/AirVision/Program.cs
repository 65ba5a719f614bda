// Stand-in for the AirVision service: starts it on the prefix given as the first argument.
using System;
using System.Threading;

namespace Stubs.AirVision
{
    static class Program
    {
        static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://localhost:8090/";
            new AirVisionService(prefix).Start();
            Console.WriteLine("AirVision stand-in listening on " + prefix);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
