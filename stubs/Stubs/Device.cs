// The stand-in phone: prints what the device does, a line each, and reads its settings from the
// environment (README: PLAYERPREFS_DIR, SCREEN_SIZE, INSTALLED_PACKAGES).
using System;
using System.IO;
using System.Linq;

namespace Stubs
{
    public static class Device
    {
        public static void Print(string line) => Console.Out.WriteLine(line);

        public static string PrefsFolder =>
            Environment.GetEnvironmentVariable("PLAYERPREFS_DIR")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "kids-numbers");

        /// <summary>SCREEN_SIZE as WIDTHxHEIGHT; a 1920x1080 phone held sideways by default.</summary>
        public static int[] ScreenSize =>
            (Environment.GetEnvironmentVariable("SCREEN_SIZE") ?? "1920x1080").Split('x').Select(int.Parse).ToArray();

        /// <summary>INSTALLED_PACKAGES: the package names installed on the device, comma-separated.</summary>
        public static bool IsInstalled(string package) =>
            (Environment.GetEnvironmentVariable("INSTALLED_PACKAGES") ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries).Contains(package);
    }
}
