/*
 * Builds objects for the host by matching only the requested interface type's short Name, not its
 * namespace. IInstrument yields the application instance and IWindowsFormProxy a proxy around the
 * app's main form. Any other name throws.
 */
using System;
using System.Windows.Forms;

using RaltaLia.LVDacEms.LVEmsCommon;

namespace RaltaLia.Instruments.RalneVan
{
    public class RalneVanFactory : LVAppFactory
    {
        public RalneVanFactory()
        {
        }

        public override object CreateInstance(Type interfaceType, object[] args)
        {
            string typeName;
            object createdObject = null;

            typeName = interfaceType.Name;

            switch (typeName)
            {
                case "IInstrument":
                    createdObject = (RalneVan)LVApp.GetApp(typeof(RalneVan));
                    break;
                case "IWindowsFormProxy":
                    Form mainForm = RalneVan.GetApp().MainForm;
                    // With no main form yet, no proxy is built and the method returns null.
                    if (mainForm != null)
                        createdObject = new RalneVanFormProxy(mainForm);
                    break;
                default:
                    throw new Exception("Le type " + interfaceType.FullName + " n'est pas connu de " + this.GetType().FullName);
            }

            return createdObject;
        }
    }
}
