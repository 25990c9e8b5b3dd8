// Stand-in for the phone: starts the app in a console, shows its screens as text and takes a
// person's commands on standard input. Its argument is the web API's address.
using System;

namespace AppEmbaixada.Host
{
    class Program
    {
        static void Main(string[] args)
        {
            var screen = new Screen(Console.Out);
            screen.Start(args.Length > 0 ? args[0] : "http://127.0.0.1:5080");

            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
                if (line.Trim().Length > 0)
                    screen.Run(line);
        }
    }
}
