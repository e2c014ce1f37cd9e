/*
 * Hosts a RalneVanModuleForm and feeds it live readings from an acquisition service reached over
 * .NET remoting on a local TCP port. StartThreads creates an acquisition client that receives
 * InitializeData and UpdateData as callbacks. InitializeData builds a data provider with a
 * one-item buffer. UpdateData pushes the first channel of each incoming item to the form. Dispose
 * stops that client's thread, and the settings methods copy values through
 * RalneVanSerializableHelper.
 */
using System;
using System.Diagnostics;
using RaltaLia;
using RaltaLia.Acq;
using RaltaLia.Script;
using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.AcqInterfaces;

namespace RaltaLia.Instruments.RalneVan
{
	public class RalneVanModule : LVModule, IInitializable
	{
		protected RalneVanModuleForm moduleForm;
		protected IntPtr mParentWindow;
		private IAcqClient acqClient;
	    private LV8960Data _8960Data;

	    public RalneVanModule(
            System.IntPtr hParent, 
            RalneVanSettings settings, 
            int port
            ) 
		{
			mParentWindow=hParent;
			mAcqFactory = (RaltaLia.AcqInterfaces.IFactory)Activator.GetObject(typeof(RaltaLia.AcqInterfaces.IFactory), "tcp://localhost:"+port+"/LVDacEmsAcq.rem");
		}

		public override void Dispose()
		{
            // acqClient is set only by StartThreads, so disposing before that call skips stopping
            // the thread.
            if (acqClient != null)
                ((LVAcqClient)acqClient).StopThread();
			base.Dispose();
		}

		#region IInitializable Members

		public virtual int Initialize()
		{
			this.Controls.Add(new RalneVanModuleForm(mParentWindow));
            return 0;
		}

		public virtual void OnSettingsChanged(object sender, EventArgs args)
		{
		}

	    /// <summary>
	    /// The helper fills ralneVanSerialize from settings through the ref parameter.
	    /// </summary>
	    public void GetSettings(ref RalneVanSerializable ralneVanSerialize, RalneVanSettings settings)
	    {
            // All the copying happens in the helper's constructor, and the instance itself is
            // discarded; SetSettings works the same way.
            new RalneVanSerializableHelper(ref ralneVanSerialize, settings);
        }

		public void SetSettings(RalneVanSerializable ralneVanDeserialize, RalneVanSettings settings)	    
		{
		    new RalneVanSerializableHelper(ralneVanDeserialize, settings);
		}

		public override void StartInstrument(Type instrument)
		{
		}

		public void StartThreads()
		{
            // The thread is created first and is resumed only after both callbacks are attached.
            acqClient = new LVAcqClient(InitializeData, UpdateData);
            ((LVAcqClient)acqClient).ResumeThread();
		}

	    /// <summary>
	    /// Throws InvalidCastException if ModuleForm is not a RalneVanModuleForm; EnableButtons
	    /// does the same.
	    /// </summary>
	    public void ShowKnob(Boolean show)
	    {
            ((RalneVanModuleForm)ModuleForm).MeterPanel.ShowKnob(show);
	    }

		public void EnableButtons(Boolean enable)
	    {
            ((RalneVanModuleForm)ModuleForm).MeterPanel.EnableButtons(enable);
	    }
		#endregion IInitializable Members

		#region Acq Methods
		/// <summary>
		/// Initializes acquisition
		/// </summary>
		protected override void InitializeAcq()
		{
            //Stub
		}

	    protected IAcqDataProvider InitializeData()
	    {
            RalneVan app = (RalneVan)LVApp.GetApp(typeof(RalneVan));
            LVBasicAcqDataProvider provider = (LVBasicAcqDataProvider)app.AcqFactory.CreateMultiInstance(typeof(LVBasicAcqDataProvider), 0, null);

            provider.InitDataReception(typeof(LV8960Data), 1);// Buffer size 1
            return provider; 
		}

		protected void UpdateData(LVAcqData[] aData)
		{
            // An empty or null batch returns early and leaves _8960Data holding the previous item.
            if (aData == null || aData.Length == 0) return;
            _8960Data = (LV8960Data) aData[0];

            // Only the first item of the batch and its first channel reach the form.
            var values = _8960Data.GetAllChannels();

            // The cast to float[] and the form update can fail, for example if ModuleForm is not
            // yet a RalneVanModuleForm; the exception is only traced so the acquisition callback
            // keeps running.
            try
            {
                ((RalneVanModuleForm)ModuleForm).UpdateData((float[]) values[0]);
            }
            catch
            {
                Trace.Write("Erreur dans le refresh des données");
            }
		}

        protected override void InitRemotingRelationship(Type[] types, string knownInstrumentName, string channelUri)
		{
			//Stub
		}

		protected override void OnInstrumentClosing(LVInstrumentEventArgs e)
		{
			//Stub
		}

		protected override void OnInstrumentLoaded(LVInstrumentEventArgs e)
		{
			//Stub
		}

        #endregion
    }
}
