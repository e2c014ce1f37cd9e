/*
 * Adapts the host's form-proxy calls to the instrument's main form. Each member casts the base
 * class's stored form to RalneVanModuleForm, so a proxy built around any other form type fails
 * with InvalidCastException on first use. Settings serialization goes through the application
 * module, with the form only supplying its Settings8960 object, so those calls touch no controls.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using RaltaLia.LVDacEms.LVEmsCommon;


namespace RaltaLia.Instruments.RalneVan
{
    /// <summary>
    /// Forwards host calls to RalneVanModuleForm. Members that check InvokeRequired re-enter
    /// themselves on the form's UI thread; the others run on the caller's thread.
    /// </summary>
    internal class RalneVanFormProxy : LVAppFormProxy
    {
        public RalneVanFormProxy(Form f)
            : base(f)
        {
        }

        /// <summary>
        /// Calls releaseParent while the form is still open, before Close runs.
        /// </summary>
        public override void Close()
        {
            ((RalneVanModuleForm)mInstrumentMainForm).releaseParent();
            mInstrumentMainForm.Close();
        }

        public override void SetLanguage(string language)
        {
            if (mInstrumentMainForm.InvokeRequired)
            {
                mInstrumentMainForm.Invoke(new SetLanguageGoodThread(SetLanguage), new object[] { language });
            }
            else
            {
                // Once the base marks the instrument as closing, the call does nothing, so neither
                // the language nor the stored setting changes.
                if (!mInstrumentIsClosing)
                {
                    RaltaLia.Localization.LVLanguage.SetLanguage(language);
                    // Keeps the chosen language in the app's first setting, at index 0.
                    RalneVan.GetApp().Settings[0].Value = language;
                }
            }
        }

        public override void GetTableSetting(ref String instrument, ref String instrumentName, ref ArrayList setting)
        {
            if (mInstrumentMainForm.InvokeRequired)
            {
                // Invoke passes this array to the re-entered call, and the ref values it assigns
                // are written back into the array. So the elements are read back into the ref
                // arguments after Invoke returns; reading the locals alone would lose the results.
                Object[] parameters = new Object[3];
                parameters[0] = instrument;
                parameters[1] = instrumentName;
                parameters[2] = setting;

                mInstrumentMainForm.Invoke(new GetTableSettingThreadSafe(GetTableSetting), parameters);
                instrument = (String)parameters[0];
                instrumentName = (String)parameters[1];
                setting = (ArrayList)parameters[2];
            }
            else
            {
                RalneVanModuleForm form = (RalneVanModuleForm)mInstrumentMainForm;
                form.GetTableSetting(ref instrument, ref instrumentName, ref setting);
            }
        }

        public override void GetTableData(ref ArrayList data)
        {
            if (mInstrumentMainForm.InvokeRequired)
            {
                Object[] parameters = new Object[1];
                parameters[0] = data;

                // The same write-back applies here: data is refreshed from parameters[0] after the
                // UI-thread call.
                mInstrumentMainForm.Invoke(new GetTableDataThreadSafe(GetTableData), parameters);
                data = (ArrayList)parameters[0];
            }
            else
            {
                RalneVanModuleForm form = (RalneVanModuleForm)mInstrumentMainForm;
                form.GetTableData(ref data);
            }
        }

        /// <summary>
        /// Runs on the caller's thread and returns a new RalneVanSerializable on each call, filled
        /// by the module from the form's current settings.
        /// </summary>
        public override IEmsSerializable GetSettings()
        {
            RalneVanModule module = RalneVan.GetApp().Module;
            RalneVanSerializable ralneVanSerial = new RalneVanSerializable();
            RalneVanModuleForm form = (RalneVanModuleForm)mInstrumentMainForm;
            RalneVanSettings settings = form.Settings8960;
            module.GetSettings(ref ralneVanSerial, settings);
            return ralneVanSerial;
        }

        public override void SetSettings(IEmsSerializable ralneVanDeserialize, string daiVersion)
        {
            RalneVanModule module = RalneVan.GetApp().Module;
            RalneVanModuleForm form = (RalneVanModuleForm)mInstrumentMainForm;
            RalneVanSettings settings8960 = form.Settings8960;
            // Throws InvalidCastException if the deserialized object is not an
            // RalneVanSerializable.
            module.SetSettings((RalneVanSerializable)ralneVanDeserialize, settings8960);
        }

        public override void UnitsChanged(int unitsType)
        {
            if (mInstrumentMainForm.InvokeRequired)
            {
                // unitsType is boxed into Invoke's argument array and unboxed when the method
                // re-enters itself.
                mInstrumentMainForm.Invoke(new UnitsChangedThreadSafe(UnitsChanged), unitsType);
            }
            else
            {
                RalneVanModuleForm form = (RalneVanModuleForm)mInstrumentMainForm;
                form.UnitsChanged(unitsType);
            }
        }

        /// <summary>
        /// No thread check here; the form's method runs on whatever thread the host calls from, as
        /// in the connection and AC network members.
        /// </summary>
        public override void Reconnect8960()
        {
            RalneVanModuleForm form = (RalneVanModuleForm)mInstrumentMainForm;
            form.Reconnect8960();
        }

        public override void SetACNetwork(LVEmsGlobal.ACNetwork network)
        {
            RalneVanModuleForm form = (RalneVanModuleForm)mInstrumentMainForm;
            form.SetACNetwork(network);
        }

        public override void AvailablePackages(int[] packages9063, int packages8960)
        {
            if (mInstrumentMainForm.InvokeRequired)
            {
                // Both values travel in Invoke's argument array in declaration order, so the array
                // reference and the int arrive unchanged.
                mInstrumentMainForm.Invoke(new AvailablePackagesThreadSafe(AvailablePackages), packages9063, packages8960);
            }
            else
            {
                RalneVanModuleForm form = (RalneVanModuleForm)mInstrumentMainForm;
                form.AvailablePackages(packages9063, packages8960);
            }
        }

        public override void Stop8960()
        {
            RalneVanModuleForm form = (RalneVanModuleForm)mInstrumentMainForm;
            form.Stop8960();
        }

        public override void SetConnectionState(string serialNumber, LVEmsGlobal.ConnectionState state)
        {
            RalneVanModuleForm form = (RalneVanModuleForm)mInstrumentMainForm;
            form.SetConnectionState(serialNumber, state);
        }

        /// <summary>
        /// Returns the form's state directly, read on the caller's thread.
        /// </summary>
        public override LVEmsGlobal.ConnectionState GetConnectionState()
        {
            RalneVanModuleForm form = (RalneVanModuleForm)mInstrumentMainForm;
            return form.GetConnectionState();
        }

    }

}
