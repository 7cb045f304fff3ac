/*
 * Parses the command line. A "/debug" argument in any letter case and any position sets DebugMode
 * and is removed. Of the remaining arguments, the first is taken as the unit's IP address and the
 * second as the launcher name, and any further ones are ignored.
 */
using System;
using System.Linq;
using System.Net;

namespace FenveLia.FA9600.Core.Models
{
    /// <summary>
    /// 起動引数: &lt;unit IP&gt; [&lt;launcher name&gt;] [/debug]
    /// </summary>
    public class StartUpArguments
    {
        private const string DebugOption = "/debug";

        public static StartUpArguments Instance { get; } = new StartUpArguments();

        public bool DebugMode { get; private set; }

        public IPAddress IPAddress { get; private set; }

        public string LauncherName { get; private set; }

        public void Parse(string[] args)
        {
            // Every call overwrites all three properties, so nothing from an earlier Parse carries
            // over.
            DebugMode = args.Any(IsDebugOption);
            var others = args.Where(a => !IsDebugOption(a)).ToArray();
            // With "/Debug", "unit-a", "L": DebugMode is true, IPAddress is null because "unit-a"
            // fails TryParse, and LauncherName is still "L".
            IPAddress = others.Length > 0 && IPAddress.TryParse(others[0], out var address) ? address : null;
            LauncherName = others.Length > 1 ? others[1] : null;
        }

        private static bool IsDebugOption(string arg)
        {
            return string.Equals(arg, DebugOption, StringComparison.OrdinalIgnoreCase);
        }
    }
}
