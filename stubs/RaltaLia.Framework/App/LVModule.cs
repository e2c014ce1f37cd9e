// Stand-in for the maker's framework (RaltaLia): LVModule, the part of an instrument program that
// owns its main form and its acquisition-server factory.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RaltaLia.AcqInterfaces;

namespace RaltaLia
{
    public abstract class LVModule : IDisposable
    {
        protected IFactory mAcqFactory;

        /// <summary>The forms of the module; the first one added is the module form.</summary>
        public List<Form> Controls { get; } = new List<Form>();
        public Form ModuleForm => Controls.Count > 0 ? Controls[0] : null;
        public IFactory AcqFactory => mAcqFactory;
        /// <summary>TCP port on which the program serves its factory to the host.</summary>
        public int ClientPort { get; set; }

        public abstract void StartInstrument(Type instrument);
        protected abstract void InitializeAcq();
        protected abstract void InitRemotingRelationship(Type[] types, string knownInstrumentName, string channelUri);
        protected abstract void OnInstrumentClosing(LVInstrumentEventArgs e);
        protected abstract void OnInstrumentLoaded(LVInstrumentEventArgs e);

        public virtual void Dispose()
        {
            foreach (Form f in Controls)
                if (!f.IsDisposed) f.Dispose();
        }
    }
}
