// Stand-in for the maker's framework (RaltaLia): the application base classes an instrument program
// derives from (LVApp, LVInstrument) and the application settings list.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using RaltaLia.AcqInterfaces;

namespace RaltaLia
{
    /// <summary>One running application per type; the host receives it by reference over remoting.</summary>
    public abstract class LVApp : MarshalByRefObject, IDisposable
    {
        public enum ExecutingMode { Normal = 0, QualityControl = 1, LVQCMODE = QualityControl }

        private static readonly Hashtable sApps = new Hashtable();

        protected Form mMainForm;
        protected LVAppSettings mSettings;
        protected object mAcqFactory;
        protected IntPtr mWndParent;

        protected LVApp()
        {
            lock (sApps) sApps[GetType()] = this;
        }

        public static LVApp GetApp(Type appType) => (LVApp)sApps[appType];

        public Form MainForm => mMainForm;
        public LVAppSettings Settings => mSettings;
        public ExecutingMode ProgramMode { get; set; }

        /// <summary>Window handle of the host application (zero when started on its own).</summary>
        public IntPtr GetWndParent() => mWndParent;

        public override object InitializeLifetimeService() => null;

        public virtual void Dispose()
        {
            lock (sApps) if (sApps[GetType()] == this) sApps.Remove(GetType());
        }
    }

    /// <summary>An application that reads its data through an acquisition server.</summary>
    public abstract class LVInstrument : LVApp
    {
        protected LVInstrument(IFactory acqFactory, string mainWnd)
        {
            mAcqFactory = acqFactory;
            mWndParent = string.IsNullOrEmpty(mainWnd) ? IntPtr.Zero : new IntPtr(long.Parse(mainWnd));
        }
    }

    public class LVAppSetting
    {
        public LVAppSetting(string name) { Name = name; }
        public string Name { get; }
        public object Value { get; set; }
    }

    /// <summary>Application settings; entry 0 is the user interface language.</summary>
    public class LVAppSettings
    {
        private readonly List<LVAppSetting> mItems = new List<LVAppSetting> { new LVAppSetting("Language") };

        public LVAppSetting this[int index] => mItems[index];
        public int Count => mItems.Count;
    }
}
