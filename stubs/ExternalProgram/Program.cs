// Stand-in for the programs that WTintLib starts (LanriNor, the Searcher, MakeList and the CAM
// interface program), which cannot be had here: it prints each argument it was given on a line of
// its own and exits with 0.
using System;

namespace ExternalProgram
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            foreach (string arg in args)
            {
                Console.WriteLine(arg);
            }
            return 0;
        }
    }
}
