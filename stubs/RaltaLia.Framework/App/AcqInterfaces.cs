// Stand-in for the maker's framework (RaltaLia.AcqInterfaces): the contracts between an instrument
// program, the acquisition server and the host application.
using System;
using System.Collections;
using RaltaLia.Acq;
using RaltaLia.LVDacEms.LVEmsCommon;

namespace RaltaLia.AcqInterfaces
{
    /// <summary>Served by the acquisition server: its shared objects and objects created there on request.</summary>
    public interface IFactory
    {
        object GetMultiInstanceOf(Type type, int index);
        object CreateMultiInstance(Type type, int index, object[] args);
    }

    public interface IAcqDataProvider
    {
        void InitDataReception(Type dataType, int bufferSize);
        /// <summary>Waits up to timeoutMs for samples; at most bufferSize, oldest first; null when none.</summary>
        LVAcqData[] GetData(int timeoutMs);
    }

    public interface IAcqClient { }

    public delegate void InstrumentClosingHandler(LVInstrumentEventArgs e);
    public delegate void InstrumentLoadedHandler(LVInstrumentEventArgs e);
    public delegate void InstrumentAskingHandler(LVInstrumentEventArgs e);
    public delegate void InstrumentSavingStateHandler(LVSavedStateEventArgs e);

    [Serializable]
    public class LVInstrumentEventArgs : EventArgs
    {
        public LVInstrumentEventArgs(object instrument) { Instrument = instrument; }
        /// <summary>The instrument (a MarshalByRefObject: it reaches the host by reference).</summary>
        public object Instrument { get; }
    }

    [Serializable]
    public class LVSavedStateEventArgs : EventArgs
    {
        public LVSavedStateEventArgs(object state, Type stateType) { State = state; StateType = stateType; }
        public object State { get; }
        public Type StateType { get; }
    }

    public interface IInstrument
    {
        event InstrumentClosingHandler Closing;
        event InstrumentLoadedHandler Loaded;
        event InstrumentAskingHandler AskingData;
    }

    public interface ISavingStateInstrument
    {
        void SaveState();
        event InstrumentSavingStateHandler SavingState;
    }

    public interface IWindowsFormProxy
    {
        void Close();
        void SetLanguage(string language);
        void GetTableSetting(ref string instrument, ref string instrumentName, ref ArrayList setting);
        void GetTableData(ref ArrayList data);
        IEmsSerializable GetSettings();
        void SetSettings(IEmsSerializable settings, string daiVersion);
        void UnitsChanged(int unitsType);
        void Reconnect8960();
        void SetACNetwork(LVEmsGlobal.ACNetwork network);
        void AvailablePackages(int[] packages9063, int packages8960);
        void Stop8960();
        void SetConnectionState(string serialNumber, LVEmsGlobal.ConnectionState state);
        LVEmsGlobal.ConnectionState GetConnectionState();
    }
}
