using System;
using System.IO;
using WTintLib;
using WTintLib.AppProcess;

namespace WTintLibExample
{
    /// <summary>
    /// Checks the licence, then runs the CAM interface launcher against the program given as the
    /// first argument (by default the stand-in ExternalProgram.exe beside this one).
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            Console.WriteLine("Licence valid: " + Activate.Check());

            string program = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExternalProgram.exe");
            var cam = new WTCAMInterfaceProc(program, "L", "List 1");
            Console.WriteLine("Status: " + cam.Status + " " + cam.StatusDesc);
            Console.WriteLine("Output:\n" + cam.Output);
        }
    }
}
