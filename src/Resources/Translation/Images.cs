/*
 * Loads JPEG images for the user interface from a separate resource assembly picked by the current
 * UI language. Each static bitmap property reads ResAssembly. ResAssembly loads the DLL at
 * ResPath, which is built from the entry executable's directory, the two-letter language code and
 * the DLL name, and it falls back to the "en" subfolder when that file is missing. The property
 * then asks the loaded assembly for an embedded resource named after the image file. It decodes
 * that resource into a new Bitmap, or returns null when no such resource exists. Only the
 * executable directory is computed once; the culture, the assembly and the image are looked up
 * again on every read.
 */
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Diagnostics;
using System.Globalization;


namespace RaltaLia.Instruments.RalneVan.Resources.Translation
{
    /// <summary>
    /// Holds no instance state because every member is static, so callers use the properties
    /// directly and the public constructor yields an object with nothing to configure.
    /// </summary>
    class Images
    {
        /// <summary>
        /// Starts with a backslash because ResPath appends it straight after the culture code,
        /// which carries no trailing separator of its own.
        /// </summary>
        private static string res = "\\RalneVan.ExternalRes.dll";
        /// <summary>
        /// Computed once by the type initializer from the location of the process's entry
        /// executable, not of the assembly holding this class. It always ends with a backslash so a
        /// culture folder can be appended directly, and it stays fixed for the life of the process.
        /// </summary>
        private static string entryAssemblyDir = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\";

        /// <summary>
        /// Read fresh on every access, so changing CurrentUICulture at runtime switches the folder
        /// used by later image reads. Only the language part is kept: both fr-FR and fr-CA give
        /// "fr", so regional variants share one subfolder.
        /// </summary>
        internal static string Culture
        {
            get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName; }
        }

        internal static string ResPath
        {
            // The culture code sits between the program directory and the file name, giving a
            // layout of one subfolder per language. For example, with a French UI this yields
            // "<exe dir>\fr\RalneVan.ExternalRes.dll".
            get { return entryAssemblyDir + Culture + res; }
        }

        /// <summary>
        /// Loads the resource assembly again on each read and keeps no reference in a field. Only
        /// FileNotFoundException triggers the English fallback, so other load errors, such as a
        /// file that is present but not a valid assembly, propagate to whichever image property was
        /// read.
        /// </summary>
        internal static Assembly ResAssembly
        {
            get
            {
                Assembly ResAssembly;
                try { ResAssembly = Assembly.LoadFrom(ResPath); }
                catch (FileNotFoundException e)
                {
                    // The fallback path ignores the culture entirely. If the English file is also
                    // absent, this call throws out of the catch block, the exception reaches the
                    // caller, and the trace line below is never written.
                    ResAssembly = Assembly.LoadFrom(entryAssemblyDir + "en\\" + res);
                    // Written only after the fallback load has succeeded. It records the original
                    // missing-file exception, including the path that was tried, so an absent
                    // language folder shows up in trace output.
                    Trace.WriteLine("RalneVanImageRes: " + e.ToString());
                }

                return ResAssembly;
            }
        }


        /// <summary>
        /// Has an empty body because there is nothing to initialise: all data comes from static
        /// members.
        /// </summary>
        public Images() { }

        /// <summary>
        /// Each bitmap property follows the same steps: look up a manifest resource by its exact
        /// name, then decode it. A caller receives a new Bitmap on every read, so repeated reads
        /// decode repeatedly, and each returned image belongs to the caller, who should dispose it.
        /// </summary>
        internal static System.Drawing.Bitmap ACPowerSource
        {
            get
            {
                // The name has no namespace prefix, so it must match exactly how the resource was
                // embedded in the external assembly. A wrong name does not throw here; it yields a
                // null stream.
                Stream stream = ResAssembly.GetManifestResourceStream("ACPowerSource.jpg");
                // A null stream means the resource is absent from whichever assembly was loaded,
                // including the English fallback. The property then returns null, and callers must
                // handle that before drawing.
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

        internal static System.Drawing.Bitmap ACPowerSource50Hz
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("ACPowerSource50Hz.jpg");
                // The stream is handed to Image.FromStream and is not closed here. GDI+ requires
                // the source stream to stay open for as long as the image is used, so wrapping it
                // in a using block would break later drawing of the bitmap.
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

        internal static System.Drawing.Bitmap ACPowerSource60Hz
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("ACPowerSource60Hz.jpg");
                // The English fallback applies only when the whole language DLL file is missing. A
                // language DLL that exists but lacks this one image makes the property return null
                // rather than the English picture.
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

        internal static System.Drawing.Bitmap CSPrimeMoverCCW
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("CSPrimeMoverCCW.jpg");
                // The cast to Bitmap holds for raster formats such as JPEG. A resource holding a
                // metafile would make the cast throw InvalidCastException, and data that is not a
                // valid image makes Image.FromStream throw ArgumentException.
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

        internal static System.Drawing.Bitmap CSPrimeMoverCW
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("CSPrimeMoverCW.jpg");
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

        internal static System.Drawing.Bitmap CTPrimeMoverCCW
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("CTPrimeMoverCCW.jpg");
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

        internal static System.Drawing.Bitmap CTPrimeMoverCW
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("CTPrimeMoverCW.jpg");
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

        /// <summary>
        /// CurrentSource, CurrentSourceNeg and CurrentSourcePlus each load their own resource and
        /// none is derived from another. All three must be embedded in each language DLL, or the
        /// missing one reads as null.
        /// </summary>
        internal static System.Drawing.Bitmap CurrentSource
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("CurrentSource.jpg");
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

        internal static System.Drawing.Bitmap CurrentSourceNeg
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("CurrentSourceNeg.jpg");
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

        internal static System.Drawing.Bitmap CurrentSourcePlus
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("CurrentSourcePlus.jpg");
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

        internal static System.Drawing.Bitmap Discharger
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("Discharger.jpg");
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

        internal static System.Drawing.Bitmap SolarPanel
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("SolarPanel.jpg");
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

        internal static System.Drawing.Bitmap Facade_8960_USB
        {
            get
            {
                // The resource name begins with a lowercase f while the property name is
                // capitalised. Manifest lookup is case-sensitive, so the embedded name must keep
                // the lowercase form or this property returns null.
                Stream stream = ResAssembly.GetManifestResourceStream("facade_8960_USB.jpg");
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

        internal static System.Drawing.Bitmap FloatLeadAcid
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("FloatLeadAcid.jpg");
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

        internal static System.Drawing.Bitmap FastLeadAcid
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("FastLeadAcid.jpg");
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

        internal static System.Drawing.Bitmap MechanicalLoad
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("MechanicalLoad.jpg");
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

        internal static System.Drawing.Bitmap NiMH3StepCharge
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("NiMH3StepCharge.jpg");
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

        internal static System.Drawing.Bitmap NiMHTimedCharge
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("NiMHTimedCharge.jpg");
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

        internal static System.Drawing.Bitmap NiMHVoltageCutOff
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("NiMHVoltageCutOff.jpg");
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

        /// <summary>
        /// Every read repeats the path building, the assembly load call and the decode. Code that
        /// draws several of these images in sequence therefore pays that cost once per image read,
        /// not once overall.
        /// </summary>
        internal static System.Drawing.Bitmap NiMHWithdTdt
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("NiMHWithdTdt.jpg");
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

        internal static System.Drawing.Bitmap NiMHWithdVdt
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("NiMHWithdVdt.jpg");
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

        internal static System.Drawing.Bitmap PrimeMoverCCW
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("PrimeMoverCCW.jpg");
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

        internal static System.Drawing.Bitmap PrimeMoverCW
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("PrimeMoverCW.jpg");
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

        internal static System.Drawing.Bitmap Speed4Quad
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("Speed4Quad.jpg");
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

        internal static System.Drawing.Bitmap SpeedSweep
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("SpeedSweep.jpg");
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

        internal static System.Drawing.Bitmap Torque2Quad
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("Torque2Quad.jpg");
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

        internal static System.Drawing.Bitmap TorqueSweep
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("TorqueSweep.jpg");
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

        internal static System.Drawing.Bitmap VoltageSource
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("VoltageSource.jpg");
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

        internal static System.Drawing.Bitmap VoltageSourceNeg
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("VoltageSourceNeg.jpg");
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

        internal static System.Drawing.Bitmap VoltageSourcePlus
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("VoltageSourcePlus.jpg");
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

        /// <summary>
        /// WindTurbine, WindTurbine_GearBox and WindTurbine_PassiveStall are three separate
        /// resources. The underscores must appear in the embedded names exactly as written in these
        /// strings.
        /// </summary>
        internal static System.Drawing.Bitmap WindTurbine
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("WindTurbine.jpg");
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

        internal static System.Drawing.Bitmap WindTurbine_GearBox
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("WindTurbine_GearBox.jpg");
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

        internal static System.Drawing.Bitmap WindTurbine_PassiveStall
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("WindTurbine_PassiveStall.jpg");
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

        internal static System.Drawing.Bitmap HydTurbine
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("HydTurbine.jpg");
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

        /// <summary>
        /// The resource names of the two front panel images repeat the property names with their
        /// underscores, plus the .jpg suffix, and must match them exactly.
        /// </summary>
        internal static System.Drawing.Bitmap Front_Panel_Command_Input
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("Front_Panel_Command_Input.jpg");
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

        internal static System.Drawing.Bitmap Front_Panel_Slider
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("Front_Panel_Slider.jpg");
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

		 /// <summary>
		 /// Bicycle, BicycleUp and BicycleDown follow the same null-on-missing rule. A caller
		 /// switching between them gets a new Bitmap on each read and should dispose the one it
		 /// replaces.
		 /// </summary>
		 internal static System.Drawing.Bitmap Bicycle
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("Bicycle.jpg");
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }

		internal static System.Drawing.Bitmap BicycleUp
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("BicycleUp.jpg");
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }


	 /// <summary>
	 /// As with every property above, an exception from loading the resource DLL, such as a missing
	 /// English fallback, surfaces from this getter rather than being turned into null.
	 /// </summary>
	 internal static System.Drawing.Bitmap BicycleDown
        {
            get
            {
                Stream stream = ResAssembly.GetManifestResourceStream("BicycleDown.jpg");
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

                return null;
            }
        }




    }
}
