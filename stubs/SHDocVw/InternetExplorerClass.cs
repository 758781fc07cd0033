using System;

namespace SHDocVw
{
    /// <summary>
    /// Stand-in for Internet Explorer: there is none here, so it prints the URL it is asked to show.
    /// </summary>
    public class InternetExplorerClass
    {
        public bool Visible { get; set; }

        public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
        {
            Console.WriteLine("Internet Explorer stand-in: " + URL);
        }
    }
}
