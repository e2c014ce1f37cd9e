// Stand-in for the acquisition server's factory, served as LVDacEmsAcq.rem: hands out the 8960
// (IEmsDaiController, index 0) and creates data providers that the 8960 feeds with frames.
using System;
using RaltaLia.Acq;
using RaltaLia.AcqInterfaces;
using RaltaLia.LVDacEms.LVEmsCommon;

namespace RaltaLia.AcqServer {
    public class AcqFactory : MarshalByRefObject, IFactory {
        readonly Device8960 device;

        public AcqFactory(Device8960 device) { this.device = device; }

        public object GetMultiInstanceOf(Type type, int index) {
            if (type == typeof(IEmsDaiController) && index == 0) return device;
            throw new ArgumentException("no instance " + index + " of " + type.FullName);
        }

        public object CreateMultiInstance(Type type, int index, object[] args) {
            if (type != typeof(LVBasicAcqDataProvider)) throw new ArgumentException("cannot create " + type.FullName);
            var provider = new LVBasicAcqDataProvider();
            device.AddProvider(provider);
            return provider;
        }

        public override object InitializeLifetimeService() => null;
    }
}
