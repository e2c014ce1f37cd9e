// Stand-in for the maker's framework (RaltaLia.LVDacEms.LVEmsCommon): the interfaces and delegates
// by which an instrument tells the host about its settings and its operating mode.
namespace RaltaLia.LVDacEms.LVEmsCommon
{
    /// <summary>Marks a saved instrument state the host stores and gives back.</summary>
    public interface IEmsSerializable { }

    public delegate void InstrumentSettingsForDataTableChangedHandler();
    public delegate void Instrument8960CtrlOpModeChangedHandler();

    public interface IDataTableEms
    {
        event InstrumentSettingsForDataTableChangedHandler SettingsForDataTableChanged;
    }

    public interface I8960CtrlOperationMode
    {
        event Instrument8960CtrlOpModeChangedHandler OpModeChanged;
    }
}
