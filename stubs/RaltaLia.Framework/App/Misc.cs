// Stand-in for the maker's framework: small helpers from RaltaLia (Win32), RaltaLia.Net (LVTcpBase),
// RaltaLia.Script (IInitializable) and RaltaLia.Instruments (data table records sent to the host).
using System;

namespace RaltaLia
{
    /// <summary>
    /// Window calls of user32.dll. There is no user32.dll on this platform (Mono/X11), so these calls
    /// do nothing: the form is not re-parented to the host window nor moved in the z-order.
    /// </summary>
    public static class Win32
    {
        public const int GWW_HWNDPARENT = -8;
        public const int HWND_TOPMOST = -1;
        public const int HWND_NOTOPMOST = -2;
        public const uint SWP_NOSIZE = 0x0001;
        public const uint SWP_NOMOVE = 0x0002;
        public const uint SWP_SHOWWINDOW = 0x0040;

        public static void SetWindowLong(IntPtr hWnd, int index, IntPtr newValue) { }
        public static void SetActiveWindow(long hWnd) { }
        public static void SetFocus(long hWnd) { }
        public static void SetWindowPos(uint hWnd, int hWndInsertAfter, int x, int y, int cx, int cy, uint flags) { }
    }
}

namespace RaltaLia.Net
{
    public static class LVTcpBase
    {
        /// <summary>Port of a remoting URI, e.g. "tcp://host:9165/x.rem" gives 9165 (-1 when it has none).</summary>
        public static int ParseURIPort(string uri) => new Uri(uri).Port;
    }
}

namespace RaltaLia.Script
{
    public interface IInitializable
    {
        int Initialize();
        void OnSettingsChanged(object sender, EventArgs args);
    }
}

namespace RaltaLia.Instruments
{
    /// <summary>Heading of one data table column, as sent to the host.</summary>
    [Serializable]
    public class LVRecordSetting
    {
        public LVRecordSetting() { }
        public LVRecordSetting(string instrument, string description, string unit, string comment)
        {
            Instrument = instrument; Description = description; Unit = unit; Comment = comment;
        }
        public string Instrument { get; set; }
        public string Description { get; set; }
        public string Unit { get; set; }
        public string Comment { get; set; }
    }

    /// <summary>One value of a data table row, as sent to the host.</summary>
    [Serializable]
    public class LVRecordData
    {
        public LVRecordData() { }
        public LVRecordData(string instrument, string description, float value)
        {
            Instrument = instrument; Description = description; Value = value;
        }
        public string Instrument { get; set; }
        public string Description { get; set; }
        public float Value { get; set; }
    }
}
