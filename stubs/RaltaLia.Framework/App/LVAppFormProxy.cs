// Stand-in for the maker's framework (RaltaLia): the remoting objects an instrument program serves
// to the host: the form proxy (IWindowsFormProxy) and the factory that hands out the instrument.
using System;
using System.Collections;
using System.Windows.Forms;
using RaltaLia.AcqInterfaces;
using RaltaLia.LVDacEms.LVEmsCommon;

namespace RaltaLia
{
    /// <summary>Host-side access to the instrument's main form; derived classes forward each call.</summary>
    public abstract class LVAppFormProxy : MarshalByRefObject, IWindowsFormProxy
    {
        protected delegate void SetLanguageGoodThread(string language);
        protected delegate void GetTableSettingThreadSafe(ref string instrument, ref string instrumentName, ref ArrayList setting);
        protected delegate void GetTableDataThreadSafe(ref ArrayList data);
        protected delegate void UnitsChangedThreadSafe(int unitsType);
        protected delegate void AvailablePackagesThreadSafe(int[] packages9063, int packages8960);

        protected Form mInstrumentMainForm;
        /// <summary>Set once the main form starts closing.</summary>
        protected bool mInstrumentIsClosing;

        protected LVAppFormProxy(Form mainForm)
        {
            mInstrumentMainForm = mainForm;
            mainForm.FormClosing += (s, e) => mInstrumentIsClosing = true;
        }

        public override object InitializeLifetimeService() => null;

        public abstract void Close();
        public abstract void SetLanguage(string language);
        public abstract void GetTableSetting(ref string instrument, ref string instrumentName, ref ArrayList setting);
        public abstract void GetTableData(ref ArrayList data);
        public abstract IEmsSerializable GetSettings();
        public abstract void SetSettings(IEmsSerializable settings, string daiVersion);
        public abstract void UnitsChanged(int unitsType);
        public abstract void Reconnect8960();
        public abstract void SetACNetwork(LVEmsGlobal.ACNetwork network);
        public abstract void AvailablePackages(int[] packages9063, int packages8960);
        public abstract void Stop8960();
        public abstract void SetConnectionState(string serialNumber, LVEmsGlobal.ConnectionState state);
        public abstract LVEmsGlobal.ConnectionState GetConnectionState();
    }

    /// <summary>Served as a well-known singleton; the host asks it for IInstrument or IWindowsFormProxy.</summary>
    public abstract class LVAppFactory : MarshalByRefObject
    {
        public abstract object CreateInstance(Type interfaceType, object[] args);

        public override object InitializeLifetimeService() => null;
    }
}
