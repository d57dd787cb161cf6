/*
 * Exposes system-wide settings as bindable properties backed by the workspace's SystemConfig field
 * store, with a default returned whenever a key holds null. Setters write the store and usually
 * raise a change notification; some also push values to the hardware layer (current source, shunt
 * ratio), and a few members talk only to hardware (voltage source, buzzer, revisions, fan
 * calibration). Several getters copy what they read into a private field, which the matching
 * setter compares against to skip unchanged writes. BatteryCellOrder keeps a static copy of the
 * cell-order flag that is refreshed whenever PositiveCellOrder is read or changed.
 */
using System;
using System.Collections.Generic;
using Evlevex;
using HardwareAbstractionLayer;

namespace LogicPart.Model
{
    public class SystemSettings : NotifyPropertyChanged
    {
        #region Local data declarations

        /// <summary>
        /// Keys into the SystemConfig store; several are also passed as the PropertyChanged name,
        /// so renaming one changes both the stored key and the notified property.
        /// </summary>
        private const string    L_LANGUAGE          = "Language";
        private const string    L_EXTCURRENTMEASRATIO = "MeasRatio";
        private const string    L_KEYBLAYOUT        = "KeyboardLayout";
        private const string    L_ISOURCE           = "ISource";
        private const string    L_USOURCE           = "USource";
        private const string    L_MEASINTERNAL      = "MeasInternal";
        private const string    L_SAMPLERATE        = "SampleRate";
        private const string    L_SELVOLTUNIT       = "SelVoltageUnit";
        private const string    L_SELVOLTQUANT      = "SelVoltageQuant";
        private const string    L_SAMPLERATE1       = "SampleRate1";
        private const string    L_SELTEMPUNIT       = "SelTempUnit";
        private const string    L_SELTEMPQUANT      = "SelTempQuant";
        private const string    L_PROFAUTOLOOP      = "ProfAutoLoop";
        private const string FACTORY_MODE_ENABLED = "FactoryModeEnabled";
        private const string TEMP_COMPENSATION_ENABLED = "TemperatureCompensationEnabled";

        public const string SYSTEM_SETTINGS_FILENAME = "SystemSettings.txt";
        private Workspace       WS;
        GraphSettings           graphSettings;
        /// <summary>
        /// Field store read and written by every persisted property; set in the constructor and
        /// again in Init from WS.SystemConfig.
        /// </summary>
        Evlevex.NamedFieldIndex PField;

        public readonly string  fileName            = SYSTEM_SETTINGS_FILENAME;
        IEltatixHal   HT;
        /// <summary>
        /// Returned by SampleRate when nothing is stored.
        /// </summary>
        public const int        SAMPLE_RATE_DEFAULT = 1000;
        /// <summary>
        /// Stored ratio used when none is saved; ExternalCurrentMeasRatio reports it multiplied by
        /// 1000, so the default reads as 100.
        /// </summary>
        public const double     EXT_CURRENT_MEASRATIO_MIN = 0.1;
        /// <summary>
        /// US is the fallback for KeyboardLayoutNr when no layout is stored.
        /// </summary>
        public const int  US = 1033;
        public const int  German = 1031;
        public const int  Spanish = 1034;
        public const int  French = 1036;
        public const int Swedish = 1053;
        public const int Italian = 1040;
        public const int Russian = 1049;
        /// <summary>
        /// Returned by the ID1 to ID4 getters when the store holds null for that key.
        /// </summary>
        string ID1_Default = "Owner";
        string ID2_Default = "Location";
        string ID3_Default = "Substation";
        string ID4_Default = "Position";
        private EltatixSource iSource, uSource;
        /// <summary>
        /// Written only by the matching getters, never by the setters, so a setter's equality check
        /// compares against the value last read, not the value last written.
        /// </summary>
        private string selectedVoltageQuantity, selectedTempQuantity, selectedLanguage;
        private bool  profileAutoLoop = true; 
        public const string POS_CELL_ORDER = "PositiveCellOrder";
        #endregion 

        #region Public functions
 
        /// <summary>
        /// Stores the hardware layer and workspace before Init, which needs the workspace to build
        /// GraphSettings.
        /// </summary>
        public SystemSettings(Workspace tm, IEltatixHal ht)
        {
            HT = ht;
            WS = tm;
            PField = WS.SystemConfig;
            Init();
        }

        /// <summary>
        /// Assigns GraphSettings through the property, so a change notification is raised during
        /// construction.
        /// </summary>
        private void Init()
        {
          GraphSettings = new GraphSettings(WS);
            PField = WS.SystemConfig;
        }

        public string ID1
        {
            // The cast requires the stored value to be a string or null; null yields the default
            // text.
            get { return (string)PField["ID1"] ?? ID1_Default; }
            set  
            { 
                PField["ID1"]=value; 
                OnPropertyChanged("ID1"); 
            }
        }

        public string ID2
        {
            get { return (string)PField["ID2"] ?? ID2_Default; }
            set
            {
                PField["ID2"] = value;
                OnPropertyChanged("ID2");
            }
        }

        public string ID3
        {
            get { return (string)PField["ID3"] ?? ID3_Default; }
            set
            {
                PField["ID3"] = value;
                OnPropertyChanged("ID3");
            }
        }

        public string ID4
        {
            get { return (string)PField["ID4"] ?? ID4_Default; }
            set
            {
                PField["ID4"] = value;
                OnPropertyChanged("ID4");
            }
        }

        public int SampleRate
        {
            // The unboxing cast requires a stored int; a missing value gives 1000.
            get { return (int)(PField[L_SAMPLERATE] ?? SAMPLE_RATE_DEFAULT); }
            set
            {
                PField[L_SAMPLERATE] = value;
                OnPropertyChanged(L_SAMPLERATE);
            }
        }

        public string Language
        {
            // Reading also records the value in selectedLanguage, which the setter uses to skip
            // unchanged writes.
            get { return selectedLanguage = (string)(PField[L_LANGUAGE] ?? "English"); }
            set
            {
                if (value == selectedLanguage)
                    return;
                PField[L_LANGUAGE] = value;
                OnPropertyChanged(L_LANGUAGE);
            }
        }

        public int  KeyboardLayoutNr
        {
            // The setter persists the value but raises no change notification.
            get { return (int)(PField[L_KEYBLAYOUT] ?? US); }
            set
            {
                PField[L_KEYBLAYOUT] = value;
            }
        }



        /// <summary>
        /// Builds a new list on every read, so callers cannot alter a shared copy.
        /// </summary>
        public List<string> AvailableLanguages
        {
            get
            {
                List<string> names = new List<string>();
                names.Add("English");
                names.Add("Svenska");
                names.Add("Deutch");
                names.Add("French");
                return names;
            }

        }

        public double ExternalCurrentMeasRatio
        {
            // Stored as value/1000 and reported times 1000: setting 250 stores 0.25, sends 0.25 to
            // HT.Shunt, and reads back as 250.0.
            get { return ((double)(PField[L_EXTCURRENTMEASRATIO] ?? EXT_CURRENT_MEASRATIO_MIN))*1000.0; }
            set { HT.Shunt=(value/1000.0); PField[L_EXTCURRENTMEASRATIO] = (value/1000.0); }
        }
  
        public EltatixSource ISource
        {
            get
            {
                // Stored as the enum name and parsed case-insensitively; with nothing stored, the
                // getter assigns External through the setter, which persists it, pushes it to
                // hardware and raises a notification.
                string src = (string)PField[L_ISOURCE];
                if (src != null)
                    return iSource = (EltatixSource)Enum.Parse(typeof(EltatixSource), src, true);
                else return ISource = EltatixSource.External;
            }
            set
            {
                // Updates the cache, the store and the hardware in that order, then notifies.
                iSource = value;
                PField[L_ISOURCE] = value.ToString();
                HT.ISource = value;
                OnPropertyChanged(L_ISOURCE);
            }
        }

        /// <summary>
        /// Pushes a source to hardware without persisting it or raising a notification.
        /// </summary>
        internal void SetISource2Hal(EltatixSource eltatixSource)
        {
            HT.ISource = eltatixSource;
        }
        /// <summary>
        /// Takes the ratio in the same scaled units as ExternalCurrentMeasRatio and divides by 1000
        /// like its setter, but does not store it.
        /// </summary>
        internal void SetIShuntRatio2Hal(double shuntRatio)
        {
            HT.Shunt = shuntRatio/1000.0;
        }

        public EltatixSource USource
        {
            // The voltage source is not persisted; each read queries the hardware and refreshes
            // the uSource cache.
            get
            {
                return uSource = HT.USource;
            }
            set
            {
                // Skips the hardware write when equal to the cached value; no notification is
                // raised either way.
                if (value == uSource)
                    return;
                uSource = value;
                HT.USource = value;
            }
        }



        public bool MeasInternal
        {
            get
            {
                // Defaults to true when nothing is stored.
                return (bool)(PField[L_MEASINTERNAL] ?? true);
            }
            set
            {
                PField[L_MEASINTERNAL] = value;
                OnPropertyChanged(L_MEASINTERNAL);
            }
        }

        public GraphSettings GraphSettings
        {
            get
            {
                return graphSettings;
            }
            set
            {
                graphSettings = value;
                OnPropertyChanged("GraphSettings");
            }
        }

        public void LoadDefault(MethodSettings ms)
        {
           GraphSettings.LoadDefualt(ms);
        }

        public string SystemRevision
        {
            get { return HT.SystemRevision; }
        }

        public string HALRevisions
        {
            get { return HT.Revisions; }
        }
        public void RunFanRecalibration()
        {
            HT.RunFanCalib();
        }
        public IEltatixHal GetEltatixHAL()
        {
            return HT;
        }

        /// <summary>
        /// The flag is written straight to HT.Buzzer; the returned prior state lets a caller
        /// restore it afterwards.
        /// </summary>
        public bool Silent(bool flag)
        {
            // Returns previous state
            bool prevState = HT.Buzzer;
            HT.Buzzer = flag;
            return prevState;
        }

         #endregion

        public string SelectedVoltageQuantity
        {
            // Reading caches the value for the setter's comparison; defaults to "V".
            get { return selectedVoltageQuantity = (string)(PField[L_SELVOLTQUANT] ?? "V"); }
            set
            {
                if (value == selectedVoltageQuantity)
                    return;
                PField[L_SELVOLTQUANT] = value;
                OnPropertyChanged("SelectedVoltageQuantity");
            }

        }
        public List<string> VoltageQuantityTypes
        {
            get
            {
                List<string> lst = new List<string>();
                lst.Add("V");
                lst.Add("U");

                return lst;
            }
        }

        public string SelectedTempQuantity
        {
            // Reading caches the value for the setter's comparison; defaults to "°C".
            get { return selectedTempQuantity = (string)(PField[L_SELTEMPQUANT] ?? "°C"); }
            set
            {
                if (value == selectedTempQuantity)
                    return;
                PField[L_SELTEMPQUANT] = value;
                OnPropertyChanged("SelectedTempQuantity");
            }

        }
        public List<string> TempQuantityTypes
        {
            get
            {
                List<string> lst = new List<string>();
                lst.Add("°C");
                lst.Add("°F");

                return lst;
            }
        }

        public bool ProfileAutoLoop
        {
            // Reading caches the value for the setter's comparison; defaults to true.
            get { return profileAutoLoop = (bool)(PField[L_PROFAUTOLOOP] ?? true); }
            set
            {
                if (value == profileAutoLoop)
                    return;
                PField[L_PROFAUTOLOOP] = value;
                OnPropertyChanged("ProfileAutoLoop");
            }
        }
        public bool PositiveCellOrder
            {
                get
                {
                    // Reading has a side effect: it copies the stored flag into BatteryCellOrder,
                    // so the static copy follows whatever is stored each time this property is
                    // read.
                    bool dir = (bool)(PField[POS_CELL_ORDER] ?? false);
                    BatteryCellOrder.setBattryDir(dir);
                    return (bool)(PField[POS_CELL_ORDER] ?? false);
                 
                }
                set
                {
                    // The comparison goes through the getter, which refreshes BatteryCellOrder
                    // from the old value before the new one is applied.
                    if (value != PositiveCellOrder)
                    {
                        bool dir = value;
                        BatteryCellOrder.setBattryDir(dir);
                        PField[POS_CELL_ORDER] = value;
                        OnPropertyChanged(POS_CELL_ORDER);
                    }
                }
            }
        public bool TemperatureCompensationEnabled
        {
          // Defaults to false when nothing is stored.
          get { return (bool)(PField[TEMP_COMPENSATION_ENABLED] ?? false); }
          set
          {
            PField[TEMP_COMPENSATION_ENABLED] = value;
            OnPropertyChanged(TEMP_COMPENSATION_ENABLED);
          }
        }
    }

    /// <summary>
    /// Static copy of the cell-order flag, readable without a SystemSettings instance; it stays
    /// false until PositiveCellOrder is first read or set.
    /// </summary>
    public static class BatteryCellOrder
    {
        private static bool m_battrydir;

        public static void  setBattryDir(bool syss)
        {
            m_battrydir = syss;
        }

        public static bool getBattryDir()
        {
            return m_battrydir;
        }
    }


}
