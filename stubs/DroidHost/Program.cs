// mono DroidHost.exe <app assembly> [step ...]: runs the app on the Android stand-in, performs
// each step and prints the screen after it.
using System;

namespace DroidHost
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: mono DroidHost.exe <app assembly> [step ...]");
                return 2;
            }
            Host host = Host.Start(args[0]);
            int i = 1;
            // set: and extra: steps before the first screen prepare the activity that starts.
            for (; i < args.Length && (args[i].StartsWith("set:") || args[i].StartsWith("extra:")); i++) Perform(host, args[i]);
            if (i < args.Length && args[i].StartsWith("start:")) Perform(host, args[i++]);
            else host.EnsureStarted();
            Console.WriteLine(host.Screen());
            for (; i < args.Length; i++)
            {
                Console.WriteLine("> " + args[i]);
                Perform(host, args[i]);
                Console.WriteLine(host.Screen());
            }
            return host.Crashes.Count == 0 ? 0 : 1;
        }

        static void Perform(Host host, string step)
        {
            try { host.Run(step); }
            catch (Exception e) { Console.WriteLine("step failed: " + e.Message); }
        }
    }
}
