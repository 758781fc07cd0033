namespace Web_Browser
{
    /// <summary>
    /// Carries a dialog's answer back to the code that opened it.
    /// </summary>
    public class Token
    {
        public bool passGood = false;
        public bool timeAlert = false;
        public bool trueFalse = false;
    }
}
