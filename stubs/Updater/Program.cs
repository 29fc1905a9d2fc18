// Stand-in for the vendor's update client (updater.exe), whose update server can't be had here.
using System;

namespace Updater
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            Console.WriteLine("No update source is configured.");
            return 0;
        }
    }
}
