// Stand-in for AppCenter Analytics, which cannot be had here: an event is printed, not sent.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            var pairs = properties?.Select(p => $" {p.Key}={p.Value}");
            Console.WriteLine("analytics " + name + string.Concat(pairs ?? Enumerable.Empty<string>()));
        }
    }
}
