/*
 * Wraps an SWL.Instrument storage object and exposes the currently selected test's bags, status
 * events, samples and stored-test housekeeping through Store.SelectedTest. The selected test id is
 * kept in the SystemConfig machine bag under TM_SELTEST, so the constructor reopens that test or
 * creates a new one and writes the id back. ExportXml takes one test's package from Store.Export
 * and writes a Test element with its bags, a Results element holding results, events and sample
 * series, and then validates the file against the embedded Test.xsd. ImportXml validates a file
 * against the same schema, then reads its Test element into a new test inside a storage
 * transaction, handing child elements to the bag, results, event and time-series readers.
 * TestAccessor gives the same read view over one fixed SWL.Test, whatever test is selected.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Reflection;
using System.Globalization;
using SWL=Storage;
using LogicPart;
using Evlevex;
using EltatixStorage;

namespace TestManager
{
	/// <summary>
	/// Almost every per-test member reads Store.SelectedTest on each call, so its results follow
	/// whichever test the constructor, Open, Reset or EmptyTrash last selected.
	/// </summary>
	public class TestManager : Workspace , Testspace, EltatixStorage.TestManager
	{
	 
	    /// <summary>
	    /// Returned unchanged by TFileExtension.
	    /// </summary>
	    internal const string EltatixFileExtension = ".XML";    
	    /// <summary>
	    /// Key in the SystemConfig machine bag under which the selected test id is stored, so the
	    /// same test is reopened in the next session.
	    /// </summary>
	    private const string TM_SELTEST = "TM_SELECTED";
	    
	    
	    /// <summary>
	    /// After the constructor this holds the same object as _instrument; members that go through
	    /// Store skip the null check that the Instrument property makes.
	    /// </summary>
	    private SWL.Instrument Store = null;
	    private SWL.Instrument _instrument;
	    private  SWL.Instrument Instrument 
	    {
	        get 
	        { 
	            // Any member that goes through Instrument, such as SystemConfig, SelectedID or
	            // SamplesStored, throws here until storage has been assigned.
	            if (_instrument==null) throw new Exception("Storage Uninitialized!");
	            return _instrument;
	        }
	        set 
		        {
	            _instrument = value;
	        }
	    }
	    
	    public string TFileExtension
	    {
		    get
		    {
		        return EltatixFileExtension;
		    }
	    }
	    
	    private SWL.Test CurrTest
	    {
	        get
	        {
	            return Instrument.SelectedTest;
	        }
	    }
	        
		/// <summary>
		/// Instrument must be set before SelectedID is read, because SelectedID reads SystemConfig
		/// through Instrument. With a stored id the test is reopened; otherwise a new test is
		/// created.
		/// </summary>
		public TestManager(SWL.Instrument storage)
		{
			// Initialize Storage and start new test...
			Store = storage;
			Instrument = storage;
			
			if (SelectedID!=null) 
			    Store.OpenTest((int) SelectedID);
			else Store.NewTest((int?) null);
			
			// Writing the id back keeps the persisted selection in step with the test that is now
			// open. This matters most after NewTest, whose id is known only at this point.
			SelectedID = Store.SelectedTest.Id;
			
		}

	    /// <summary>
	    /// Nullable so that "no test selected yet" can be stored. When the bag holds null for the
	    /// key, the cast gives null and the constructor starts a new test.
	    /// </summary>
	    private int?  SelectedID
		{
		    get
		    {
		        return	 (int?)((NamedField) SystemConfig)[TM_SELTEST];
		    }
		    
		    set
		    {
		        ((NamedField) SystemConfig)[TM_SELTEST] = value;
		    }
		}
	    
	    // Configuration 
	    public System.Xml.ValidationType ValidationType=	System.Xml.ValidationType.Schema;

	    /// <summary>
	    /// Repository of analyses related parameters that are preseved between user sessions.
	    /// </summary>
	    public NamedFieldIndex	    SystemConfig
	    {
            get
            {
                // Machine bags belong to the instrument, not to a test, so SystemConfig and
                // InternalData stay the same when the selected test changes.
                return Instrument.MachineBag("SystemConfig");
            }
	    }

	    /// <summary>
	    /// Repository of analyses related parameters used for internal purpose
	    /// </summary>
	    public NamedFieldIndex	    InternalData
	    {
            get
            {
                return Instrument.MachineBag("InternalData");
            }
	    }
	    
	    

	    public NamedFieldIndex	    TestSetup
	    {
		    get 
		    {
		        // Each call looks the bag up on the currently selected test, so a reference
		        // obtained before Open or Reset still points at the earlier test's bag.
		        return Store.SelectedTest.TestBag("Settings");
		    }
	    }
		
	    public NamedFieldIndex	    Battery
	    {
		    get 
		    {
		        return Store.SelectedTest.TestBag("Battery");
		    }
	    }

	    public NamedFieldIndex	    Results
	    {
		    get
		    {
		        return Store.SelectedTest.TestBag("Results");
		    }
	    }
		 

	    public STATUS		  Status
	    {
		    get
		    {
			    string s=Store.SelectedTest.Status;
			    // A null stored status means NOTSTARTED. Otherwise the text is matched
			    // case-insensitively against STATUS names, and text that names no member makes
			    // Enum.Parse throw.
			    return	s == null  ? STATUS.NOTSTARTED : (STATUS) System.Enum.Parse(typeof(STATUS),s,true);
		    }
	    }
	    
	    public void Reset()
	    {
			// The current id is handed to NewTest and the id of whatever test storage then selects
			// is stored back, so the persisted selection matches the new workspace.
			Store.NewTest(SelectedID);
			SelectedID = Store.SelectedTest.Id;
	    }
	    
	    public void	  StatusChange(StatusEvent se)
	    {
			// Status and reason are stored as their enum names; StatusHistory and TestAccessor
			// parse them back case-insensitively.
			Store.SelectedTest.SaveEvent(new SWL.TestEvent (se.Status.ToString(),se.Reason.ToString(),se.Details,se.TimeStamp));
	    }
	    
	    public void	  StatusUpdate(STATUS prevStatus,STATUS newStatus)
	    {
		    // Only the newest stored event is rewritten, from the previous status name to the new
		    // one.
		    Store.SelectedTest.UpdateLastEvent(prevStatus.ToString(),newStatus.ToString());
	    }

	    public DateTime?	   Heartbeat
	    {
		    get
		    {
			    // Heartbeat is kept on the instrument, not on the selected test.
			    return  Store.Heartbeat;
		    }
		    set
		    {
        			Store.Heartbeat = value;
		    }
	    }

	    public List<StatusEvent>		StatusHistory
	    {
		    get
		    {
		        // Each call rebuilds the list from storage. One stored Event or Cause string that
		        // names no STATUS or REASON member throws and aborts the whole list.
		        List<SWL.TestEvent> tEvents=Store.SelectedTest.StatusHistory;
		        List<StatusEvent> exportEvent=new List<StatusEvent>();
		        
		        foreach(SWL.TestEvent t in tEvents)
		        {
		            // The argument order differs between the two types: storage events take
		            // (event, cause, details, time) while StatusEvent takes (status, reason, time,
		            // details).
		            exportEvent.Add(new StatusEvent((STATUS) System.Enum.Parse(typeof(STATUS),t.Event,true),
		                                            (REASON)System.Enum.Parse(typeof(REASON),t.Cause,true),
		                                            t.TimeStamp,
		                                            t.Details));
		        }
		        return exportEvent;
		    }
	    }

	    public DateTime		TestStart
	    {
		    get
		    {
			    // StatusHistory is rebuilt from storage twice here, once for Count and once for
			    // the indexer. Without events the fixed date 1980-01-01 is returned.
			    if (StatusHistory.Count > 0)
					return	StatusHistory[0].TimeStamp;
			    
				return new DateTime(1980,1,1);
		    }
	    }
	    
	    public TimeSpan TestDuration
	    {
		    get
		    {
		        // A missing Discharge_Time result gives a zero duration. A stored value of another
		        // type fails the cast with InvalidCastException.
		        return (TimeSpan) (((NamedField) Results)["Discharge_Time"] ?? TimeSpan.Zero);
		    }
	    }

		//
		// Storage part
		// 
		
	    public void SaveSampel(string parameter, int time, Double value)
	    {
			// Samples always go to the selected test, as (parameter, time, value).
			Store.SelectedTest.SaveSampel(parameter,time,value);
	    }

	    public List<intDouble> Data(string parameter)
	    {
		    return	Store.SelectedTest.Data(parameter);
	    }

	    public List<intDouble> LastSample(string parameter)
	    {
		    return	Store.SelectedTest.LastSample(parameter);
	    }


	    public int MeasuredCells
	    {
		    get { return	Store.SelectedTest.MeasuredCells; }
	    }
	    public int SamplesStored
	    {
		    // SamplesStored, MaxSamples, TestsStored and MaxDBTests describe the whole storage,
		    // unlike MeasuredCells, which is per test.
		    get { return	Instrument.SamplesStored; }
	    }
	    
	    public void ClearMachineBag(string bagName)
	    {
		     Instrument.ClearMachineBag(bagName);
	    }

	    public int MaxSamples
	    {
		    get { return	Instrument.MaxSamples; }
	    }
	    
	    public int TestsStored
	    {
		    get { return	Instrument.TestsStored; }
	    }
	    public int MaxDBTests
	    {
		    get
		    {
			    return Instrument.MaxAllowedTestsInStorage;
		    }
	    }
	    
	    /// <summary>
	    /// Example: a maximum of 100 and tolerans 5 give true once TestsStored reaches 105, with
	    /// exceededTests = 105 - 100 + 1 = 6. At 104 it returns false and exceededTests is left as
	    /// the caller passed it.
	    /// </summary>
	    public bool MaxStoredTestsReached(ref int exceededTests,int tolerans)
	    {
		    if (TestsStored >= Instrument.MaxAllowedTestsInStorage + tolerans)
		    {
			    exceededTests = TestsStored - Instrument.MaxAllowedTestsInStorage + 1;
			    return true;
		    }
		    return false;
	    }

	    public bool Open(EltatixStorage.Test t)
	    {
	    	Logg(Logger.LogLevel.VeryHigh, "Open()");
	        // A Test that is not a TestManagerTest throws InvalidCastException. The id is
	        // persisted before the test is opened.
	        TestManagerTest tm=(TestManagerTest) t;
	        SelectedID = tm.source.Id;
	    	Logg(Logger.LogLevel.High, "Open(" + ((int) SelectedID).ToString() + ")");
	        Store.OpenTest(tm.source.Id);
	        return true;
	    }
	    
	    
		public EltatixStorage.DELETE_RES Delete(EltatixStorage.Test t)
		{
			EltatixStorage.DELETE_RES res=DELETE_RES.Ok;
			Logg(Logger.LogLevel.VeryHigh, "Delete");
	        // With a Test that is not a TestManagerTest, the as-cast gives null and reading source
	        // throws NullReferenceException.
	        int testId=(t as TestManagerTest).source.Id;
	    	Logg(Logger.LogLevel.High, "Delete(" + ((int) testId).ToString() + ")");
				
			// The PermanentDele setting, false when unset, picks the deletion mode. Either way the
			// method reports Simple, and the Ok set above is always overwritten.
			Store.DeleteTest(testId,Settings.GetParam("PermanentDele",false));			
			res=EltatixStorage.DELETE_RES.Simple;
			Logg(Logger.LogLevel.High, "Test:" + ((int) testId).ToString() + " deleted");
			return res;
		}
		
		public void Undelete()
		{
			Logg(Logger.LogLevel.High, "Undelete()");
			Store.Undelete();
			Logg(Logger.LogLevel.High, "Undelete() Done");
		}
		
		public EltatixStorage.DELETE_RES EmptyTrash()
		{
			EltatixStorage.DELETE_RES res=DELETE_RES.Ok;
			
			Logg(Logger.LogLevel.High, "EmptyTrash()");
			// A null selection is passed as 0. EmptyTrash gets the id by ref, and a 0 coming back
			// is taken to mean that no selected test remains, so a new one is started.
			int currentTest=SelectedID ?? 0;
			
			if (!Store.EmptyTrash(ref currentTest)) res=DELETE_RES.Failed;
			if (currentTest == 0) 
			{
				Reset();
				// Outcomes: failure with the workspace gone gives TrashEmpty_And_WorkspaceDeleted;
				// success with it gone gives Workspace; failure with it kept gives Failed;
				// otherwise Ok.
				res = res==EltatixStorage.DELETE_RES.Failed? EltatixStorage.DELETE_RES.TrashEmpty_And_WorkspaceDeleted : EltatixStorage.DELETE_RES.Workspace;
			}
			Logg(Logger.LogLevel.High, "Trash cleared");
			return res;
		}
		
		
	    /// <summary>
	    /// Builds one TestManagerTest per stored test from the flat list of parameters that
	    /// TestFields returns. A new entry starts whenever TestID differs from the previous
	    /// parameter's id.
	    /// </summary>
	    public List<EltatixStorage.Test> TestList
	    {
	        get
	        {
	            List<EltatixStorage.Test> tList=new List<EltatixStorage.Test>();
	            
	            List<SWL.ConfigParameter> fields=Store.TestFields();
	            
	            // -1 marks "no test yet", so the first parameter always starts an entry.
	            // Parameters of one test must come adjacent: if a test's parameters are split up,
	            // the test is listed twice.
	            int testId=-1;
	            
	            List<SWL.ConfigParameter> configParams=null;
	            
                SWL.Test t=null;
                TestManagerTest tmt=null;
	            foreach(SWL.ConfigParameter cp in fields)
	            {
	                if (cp.TestID != testId)
	                {
	                    configParams= new List<SWL.ConfigParameter>();
	                    testId=cp.TestID;
	                    // The list handed to OpenTest here is the one later parameters of the same
	                    // test are added to below. An empty field list gives an empty result.
	                    t=Store.OpenTest(cp.TestID, configParams);
	                    tmt=new TestManagerTest(t);
	                    tList.Add(tmt);
	                }
	                configParams.Add(cp);
	            }
	            
	            return tList;
	        }
	    }
	    
	    

		/// <summary>
		/// Raised by the XML export, by the XML import and by the exporter started in
		/// ExportToEltatixWin.
		/// </summary>
		public event Action<int,string> ExportNotifyProgress; // (Progress:int,State:string)

        protected void OnExportXmlNotifyProgress(int pval,string stateMsg)
        {
            // Subscribers run synchronously on the thread doing the export or import.
            if (ExportNotifyProgress!=null) ExportNotifyProgress(pval,stateMsg);
        }

        /// <param name="cancel">true - flag to cancel threaded progress</param>
	    public void CancelXMLExport(bool cancel)
	    {
	        // ExportXml polls this flag before each sample. ExportXml also sets it to false when
	        // it starts, so only a cancel that arrives during an export takes effect.
	        XMLExportCanceled= cancel;
	    }

        private  void Logg(Logger.LogLevel lev, string msg)
        {
            Logg(lev,msg,null);
        }
        /// <summary>
        /// Every entry is logged with the source name "TestManager", with the exception attached
        /// when one is given.
        /// </summary>
        private  void Logg(Logger.LogLevel lev, string msg, Exception e)
        {
            string source="TestManager";
            if (e!=null)
            {
                Logger.Write(source,lev,msg,e);
            }
            else
            {
                Logger.Write(source,lev,msg);
            }
        }
	    
		private bool XMLExportCanceled= false;

	    
	    public EltatixStorage.EXPORT_RES ExportXml(EltatixStorage.Test t,  string outputFileName)
	    {
            Logg(Logger.LogLevel.Normal, "ExportXml: " + outputFileName);
	    
	        // read schema to and get schema version
	        
	        XmlSchema xs;
	        // The embedded Test.xsd is read here only for its version attribute, which is written
	        // on the root element. These lines are outside the try below, so a failure here
	        // reaches the caller as an exception.
	        Assembly asm= this.GetType().Assembly;
	        
	        Stream rStream= asm.GetManifestResourceStream(this.GetType(),"Test.xsd");
	        
	        using (XmlReader schReader = XmlReader.Create(rStream) )
	        {
	            xs=XmlSchema.Read(schReader,null);
   	     	}
	        string schemaVersion=xs.Version;

			EltatixStorage.EXPORT_RES res=EltatixStorage.EXPORT_RES.FAILED;
			XMLExportCanceled= false;
			
			int percent=0;
			int prevPercent=-1;
			
	        int currentsample=0;
	        int totalsamples=0;
	        
	        TestManagerTest tmt=(TestManagerTest) t;
	        int id=tmt.source.Id;
            Logg(Logger.LogLevel.Normal,"TestId: " + id.ToString());
            
	        // A null package returns FAILED before any output file is created.
	        Storage.TestPak testPak=Store.Export(id);
	        
	        if (testPak==null) return res;

            XmlWriterSettings settings=new XmlWriterSettings();
            settings.Indent=true;
            
            // The output file is created or overwritten here. Every failing path after this point
            // removes it again through RemoveXML.
            using (XmlWriter xmlWr=XmlWriter.Create(outputFileName,settings))
            {
		        try
		        {
		            Logg(Logger.LogLevel.Normal,"XmlWriter Created");
			        xmlWr.WriteStartElement("Test");
			        xmlWr.WriteAttributeString("Version",schemaVersion);
			        xmlWr.WriteAttributeString("GlobalId",XmlConvert.ToString(testPak.GlobalId));
			        // Use "" to initially add all setting parameters if bag has any parameters
			        // This way we will not add empty Bag elements
			        string currentBag=""; 
			        
			        // Export configuration and battery data, exclude Results bag
			        foreach(Storage.ConfigParameter cp in testPak.testparam)
			        {
				        // Parameters other than Results are written in a first pass. A new bag
				        // element opens whenever Bag differs from the previous written
				        // parameter's, so each bag's parameters must come adjacent. Example:
				        // Settings, Settings, Battery gives Settings with two children, then
				        // Battery.
				        if (!cp.Bag.Equals("Results"))
				        {
				            // exclude (Settings, BvmClamps)
				            if (cp.Bag.Equals("Settings") && cp.Name.Equals("BvmClamps")) continue;

				             // exclude (Settings, Correction_Method) if it is None
				            if (cp.Bag.Equals("Settings") && cp.Name.Equals("Correction_Method") 
				                && (cp.Value as string).Equals("None"))  continue;
				            
                            if (!cp.Bag.Equals(currentBag))
					        {
					            // An empty currentBag means no bag element is open yet, so nothing
					            // is closed before the first bag. This also means a package with
					            // only Results parameters writes no bag element.
					            if (currentBag.Length>0) xmlWr.WriteEndElement();
						        currentBag=cp.Bag;
						        xmlWr.WriteStartElement(currentBag);
					        }
					        xmlWr.WriteStartElement(cp.Name);

					        if (cp.IX!=null)
                            {
                                // For an IDField the Label attribute is read from SystemConfig
                                // under "ID" plus the index; for example, index 2 reads key "ID2".
                                // It is written before Index.
                                if (cp.Bag.Equals("Battery") && cp.Name.Equals("IDField"))
                                {
                                    xmlWr.WriteStartAttribute("Label");
                                    xmlWr.WriteValue(((string) ((NamedField) SystemConfig)["ID" + cp.IX.Value.ToString()]));
                                    xmlWr.WriteEndAttribute();
                                 }

						        xmlWr.WriteStartAttribute("Index");
						        xmlWr.WriteValue((int) cp.IX);
						        xmlWr.WriteEndAttribute();
						    }
					        // WriteValue writes typed values in XML Schema form, which
					        // importBagElement reads back with XmlConvert according to the schema
					        // type.
					        xmlWr.WriteValue(cp.Value);
					        xmlWr.WriteEndElement();

				        } // val Bag
			        } // foreach
			        
			        // close Settings bag
			        if (currentBag.Length > 0 ) xmlWr.WriteEndElement();
			        // Results is always written, even when empty. It stays open through the events
			        // and time series below, which is where importResults expects them.
			        xmlWr.WriteStartElement("Results");
			        
			        // export results bag
			        foreach(Storage.ConfigParameter cp in testPak.testparam)
			        {
				        if (cp.Bag.Equals("Results"))
				        {
					        xmlWr.WriteStartElement(cp.Name);
					        if (cp.IX!=null)
					        {
						        xmlWr.WriteStartAttribute("Index");
						        xmlWr.WriteValue((int) cp.IX);
						        xmlWr.WriteEndAttribute();
						    }
					        xmlWr.WriteValue(cp.Value);
					        xmlWr.WriteEndElement();
				        }
			        }
			        
			        // Export Events
			        
			        foreach(Storage.TestEvent te in testPak.tevent)
			        {
				        xmlWr.WriteStartElement("Event");
				        xmlWr.WriteStartAttribute("Time");
				        // Marking the time as Unspecified writes it without a zone offset.
				        // importEvent reads it back with the Unspecified mode.
				        xmlWr.WriteValue(DateTime.SpecifyKind(te.TimeStamp,DateTimeKind.Unspecified));
				        xmlWr.WriteEndAttribute();
				        // The children are written in the order Cause, Details, Event; importEvent
				        // accepts them in any order.
				        xmlWr.WriteElementString("Cause",te.Cause);
				        xmlWr.WriteElementString("Details",te.Details);
				        xmlWr.WriteElementString("Event",te.Event);
				        xmlWr.WriteEndElement();
			        }
			        
			        // Count total samples
			        foreach(Storage.SampleSerie sampleSerie in testPak.sample)
			        {
					        // Samples across all series are counted first, so the percentage
					        // covers the whole export rather than one series.
					        totalsamples += sampleSerie.Sample.Count;
			        }
			        
			        // Export samples, or abort on cancel
			        foreach(Storage.SampleSerie sampleSerie in testPak.sample)
			        {
				        xmlWr.WriteStartElement("TimeSeries");
				        xmlWr.WriteStartAttribute("ParameterName");
				        xmlWr.WriteValue(sampleSerie.Name);
				        xmlWr.WriteEndAttribute();
				        foreach(Storage.Sample sample in sampleSerie.Sample)
				        {
				            // On cancel, the partial file is closed and deleted, and CANCELED is
				            // returned at once; the using block still disposes the writer.
				            if (XMLExportCanceled)
				            {
				                RemoveXML(xmlWr, outputFileName);
				                return EltatixStorage.EXPORT_RES.CANCELED;
				            }
				                
					        xmlWr.WriteStartElement("Sample");
					        xmlWr.WriteStartAttribute("Time");
					        xmlWr.WriteValue(sample.Time);
					        xmlWr.WriteEndAttribute();
					        // Values are written with three decimals and a dot separator whatever
					        // the culture; for example, 12.34567 becomes "12.346".
					        xmlWr.WriteValue(sample.Value.ToString("F3",CultureInfo.InvariantCulture));
					        xmlWr.WriteEndElement();
					        currentsample++;
					        
					        // Example: with 400 samples in total, the 3rd sample gives 0.75, which
					        // rounds to 1. The event fires only when the rounded value changes, so
					        // there are at most 101 notifications. With no samples this line is
					        // never reached, so there is no division by zero.
					        percent=(int) Math.Round(currentsample/(double) totalsamples*100.0);
					        if (prevPercent!= percent) OnExportXmlNotifyProgress
					             (percent	,"Exporting " + sampleSerie.Name + " Data");
					        prevPercent=percent;
				        }
				        xmlWr.WriteEndElement();
			        }

			        // Closes Results; the Test root is left open and is completed when the writer
			        // is closed below.
			        xmlWr.WriteEndElement();
			        
			        // The writer is closed before validation, so the file is complete on disk and
			        // can be opened again for reading.
			        xmlWr.Flush();
			        xmlWr.Close();
	                Logg(Logger.LogLevel.Normal,"XmlWriter Closed");
	                		        
			        // Validate XML
			        
			        try 
			        {
		 		        ValidateXml(outputFileName);
			            Logg(Logger.LogLevel.Normal,"Validated");
			        }
			        catch(Exception ex)
			        {
			            Logg(Logger.LogLevel.Error,"XML Validation failed",ex);
			            // A file that fails the schema is deleted and reported as INVALID rather
			            // than FAILED.
			            RemoveXML(xmlWr,outputFileName);
			            return EltatixStorage.EXPORT_RES.INVALID;
			        }
			        
			        res=EltatixStorage.EXPORT_RES.OK;
		        }
		        catch(Exception ex)
		        {
		            // Any other failure while writing deletes the partial file. The same log text
		            // as a validation failure is used here.
		            Logg(Logger.LogLevel.Error,"XML Validation failed",ex);
		            RemoveXML(xmlWr,outputFileName);
		            return EltatixStorage.EXPORT_RES.FAILED;
		        }
	        } // using
	        Logg(Logger.LogLevel.Normal,"ExportXml End " + res.ToString());
	        return res;
	    }
	    
	    /// <summary>
	    /// The writer is closed first so the file can be deleted. All exceptions are swallowed, so
	    /// cleanup never replaces the result that the caller returns.
	    /// </summary>
	    private void RemoveXML(XmlWriter xmlWr,string fileName)
	    {
		    try
		    {
		       Logg(Logger.LogLevel.Normal,"RemoveXML(" + fileName + ")");
		        xmlWr.Flush();
		        xmlWr.Close();
		        if(File.Exists(fileName))
		        {
						Logg(Logger.LogLevel.VeryLow, "Delete");		            	
						File.Delete(fileName);
						Logg(Logger.LogLevel.VeryLow, "Done");		            	
		        }
		        else Logg(Logger.LogLevel.Normal,"Not existing");
		    }
		    catch 
		    {
		    
		    }
	    }
	    
	    /// <summary>
	    /// Loads the embedded Test.xsd into reader settings and reads the whole file. The
	    /// ValidationType field decides what is checked; with ValidationType.None the read only
	    /// checks that the XML is well formed.
	    /// </summary>
	    public void ValidateXml(string inputUri)
	    {
	        // xml validation
	        
	        XmlReaderSettings valSettings=new XmlReaderSettings();
	      
			Assembly asm= this.GetType().Assembly;
	        Type appType= this.GetType();
	        
	        string[] resNames=asm.GetManifestResourceNames();
	        
	        Stream rStream= asm.GetManifestResourceStream(appType,"Test.xsd");
	        
	        using (XmlReader r = XmlReader.Create(rStream) )
	        {
	           // The same embedded schema validates both export and import. The document is
	           // checked by reading it through to the end; with no event handler attached, schema
	           // errors throw.
	           valSettings.Schemas.Add(null,r);
   	     	}
	        
	        valSettings.ValidationType= ValidationType;	        
	        using(XmlReader valRdr=XmlReader.Create(inputUri,valSettings))
	        {
	            while(valRdr.Read())
	            {
	            }
	        }
	        
	        // WRNING!!! Validation warnings will not cause exception!!
	    }
	    
	    /// <summary>
	    /// Any exception not handled further in, including a GlobalId that cannot be parsed in
	    /// importTest, ends up in the outer catch and gives FAILED.
	    /// </summary>
	    public EltatixStorage.IMPORT_RES ImportXml(string inputUri)
	    {
	        try
	        {
	            Logg(Logger.LogLevel.High,"ImportXml(" + inputUri + ")");
		        EltatixStorage.IMPORT_RES res=EltatixStorage.IMPORT_RES.FAILED;
		        // Validate file anyway
		        // Validate XSD
		        
		        XmlReaderSettings settings=new XmlReaderSettings();
		        
				Assembly asm= this.GetType().Assembly;
		        Type appType= this.GetType();
		        
		        using (XmlReader r = XmlReader.Create( asm.GetManifestResourceStream(appType,"Test.xsd")) )
		        {
		           settings.Schemas.Add(null,r);
	     	    }
		         
		        // The reading pass below uses the same schema. This lets the reader report each
		        // element's schema type, which importBagElement uses to convert values.
		        settings.ValidationType= ValidationType;	        
		        
		        try 
		        { 
		            ValidateXml(inputUri);  
		            Logg(Logger.LogLevel.High,"ValidatedXml");
		        }
		        catch(Exception ve) 
		        {
		             Logg(Logger.LogLevel.Warning,"XmlValidation failed",ve); 
		             // XML file not valid according to schema, skip file and report unvalid file
		             return EltatixStorage.IMPORT_RES.INVALID;
		        }

		        // Reads forward to the first Test element and lets importTest consume the rest of
		        // the document. Without a Test element the result stays FAILED.
		        using (XmlReader rdr = XmlReader.Create(inputUri,settings))
		        {
		            Logg(Logger.LogLevel.VeryLow,"Read XML");
		            while (rdr.Read())
		            {
			            // If a element named Test, that is the case then we should be at the root
				        if(rdr.NodeType == XmlNodeType.Element && rdr.Name.Equals("Test") )
				        {
				            // We are only expecting 1 element named Test
			                res= importTest(rdr);
				            break;
				        }
			        }
		            Logg(Logger.LogLevel.VeryLow,"Done reading XML");
		            
			        rdr.Close();
		        }
			    return res;
	        }
	        catch(Exception ex)
	        {
	            Logg(Logger.LogLevel.Error,"ImportXml failed",ex);
	            return EltatixStorage.IMPORT_RES.FAILED;
				    
	        }
	    }
	    
	    private EltatixStorage.IMPORT_RES importTest(XmlReader reader)
	    {
				    Logg(Logger.LogLevel.VeryLow,"importTest");

		            // A missing GlobalId attribute or one that is not a GUID throws here, before
		            // any transaction has started.
		            Guid GUID=new Guid(reader.GetAttribute("GlobalId"));
		            // New test import

            
	                Logg(Logger.LogLevel.VeryHigh,"GUID:" + GUID.ToString());
				    // Duplicates are found by GlobalId. A deleted copy is undeleted without
				    // reading the file, and a live copy returns ALLREADY_EXISTING with nothing
				    // written.
				    int? id=Store.TestId(GUID);
				    
				    if (id!=null)
				    {
				        if (Store.IsDeleted((int) id))
				        {
				            Logg(Logger.LogLevel.VeryLow,"Test is deleted");
				            Store.UndeleteTest((int) id);
				            return EltatixStorage.IMPORT_RES.UNDELETED;
				        }
				        // Test allready in imported
				        Logg(Logger.LogLevel.VeryLow,"Test allready existing");
				        return EltatixStorage.IMPORT_RES.ALLREADY_EXISTING;
				    }
				    
				    try
				    {
				        // The transaction starts before the test is created, so the new test, its
				        // bags, events and samples are all committed or rolled back together.
				        Store.BeginTrasaction();
				        Logg(Logger.LogLevel.VeryLow,"importTest begin transaction");
					    Storage.Test test=Store.NewTest(GUID);
					    // The reader starts on the Test element. Each child element is either
					    // Results or a bag named by the element itself. Each handler consumes its
					    // own end tag, so the first EndElement seen here is the end of Test.
					    while (reader.Read())
		                {
				            if(reader.NodeType == XmlNodeType.Element)
				            {
						        OnExportXmlNotifyProgress(0,"Importing " + reader.Name + " Data");
				                if (reader.Name.Equals("Results"))
				                {
				                 // Results node has a mixture of sub elements and attributes
				                    
				                    importResults(reader,test);
				                    
				                }
				                else
				                {
                                    importBag(reader,test); 
                                }
                            }
				            // We are done with the test
				            else if (reader.NodeType==XmlNodeType.EndElement) break;
			            }
				        // The commit happens only after the whole Test element has been read.
				        Store.ComittTransaction();
				        Logg(Logger.LogLevel.VeryLow,"Comitt transaction");
				        return EltatixStorage.IMPORT_RES.OK;
				    }
				    catch(Exception ex)
				    {
				        Logg(Logger.LogLevel.Error,"Rollback transaction",ex);
				        // On any failure inside the transaction, the data is rolled back and
				        // FAILED is returned; the exception is not rethrown.
				        Store.RollbackTransaction();
				    }
				    return EltatixStorage.IMPORT_RES.FAILED;
	    }
	     
        /// <summary>
        /// The element name is used as the bag name, so the file's Settings or Battery element
        /// fills the test bag of that name. Each child element becomes one field.
        /// </summary>
        private void importBag(XmlReader reader, SWL.Test t)
        {
			string bag=reader.Name;
			
			Logg(Logger.LogLevel.VeryHigh,"importBag: " + bag);
			
            NamedFieldIndex BagObj=t.TestBag(bag);
            
            
            while(reader.Read())
            {
	            // importBagElement leaves the reader on the child's end tag, so the next
	            // EndElement seen here is the bag's own, and the loop returns there.
	            if(reader.NodeType == XmlNodeType.Element)
	            {
	                try
			        {
			            importBagElement(reader,BagObj);
			        }
			        catch(Exception ex)
			        {
	                    throw ex;
				    }
	            }
	            // We are done with the test
	            else if (reader.NodeType==XmlNodeType.EndElement)
	            {
		            Logg(Logger.LogLevel.VeryHigh,"importBag end");
	                return;
		            
	            }
            }
            // Reached only when the document ends before the bag element closes.
            Logg(Logger.LogLevel.Warning,"importBag no EndElement found");
        }
        
        private void importBagElement(XmlReader reader,NamedFieldIndex bag)
        {
            // With schema validation active, the reader reports the CLR type of the element's
            // schema type. Values are converted by that type's name below.
            Type t= reader.ValueType;
            object val=null;
            int? ix=null;
            bool isFreonValue=false;
            
            if (reader.HasAttributes)
            {
                // MoveToElement returns the reader to the element, so importText and reader.Name
                // work on the element and not on the attribute.
                if (reader.MoveToAttribute("Index"))
                {
                    ix=XmlConvert.ToInt32(reader.Value);
                    reader.MoveToElement();
                }
                if (reader.MoveToAttribute("Unit"))
                {
                    // Only the value "F" sets the flag. It affects only values of type Double.
                    if (reader.Value.Equals("F")) isFreonValue=true;
                    reader.MoveToElement();
                }
            }
            
            string valText=importText(reader);
            switch(t.Name)
            {
                case "Boolean" : val=XmlConvert.ToBoolean(valText);break;    
                               
                case "Double" : val=XmlConvert.ToDouble(valText);
                        // Converts with 5/9 × (x − 32); for example, 212 becomes 100.
                        if (isFreonValue) val=5d/9d*((double) val - 32);
                        break;    
                                        
                case "Int32" : val=XmlConvert.ToInt32(valText);break;    
                case "String" : val=	valText; break;    
                case "TimeSpan" : val=XmlConvert.ToTimeSpan(valText); break;                               
                case "DateTime" : val=XmlConvert.ToDateTime(valText,XmlDateTimeSerializationMode.Unspecified);
                                  break;                               
                // For any other type, val stays null and the field is stored as null.
                default : string doWeCare=t.Name; break;    
            }
            // reader.Name is read here after importText, on the element's end tag, which carries
            // the same name. The index goes through an unchecked cast to short, so 40000 would
            // become -25536.
            if (ix != null ) bag.IX[reader.Name][(short)((int) ix)]=val;    
            else ((NamedField) bag)[reader.Name]=val;
            
        }
	    
        /// <summary>
        /// Reads the Results element. Event and TimeSeries children go to their own readers, and
        /// every other child becomes a field of the Results bag. The method returns at the end tag
        /// of Results.
        /// </summary>
        private void importResults(XmlReader reader, SWL.Test t)
        {
	        NamedFieldIndex bag=t.TestBag("Results");
	        
            while(reader.Read())
            {
	            if(reader.NodeType == XmlNodeType.Element)
	            {
				    OnExportXmlNotifyProgress(importIndex++,"Importing " + reader.Name + " Data");
				    // The counter reports the values 0 to 100 and then wraps: after reporting 100
				    // it becomes 101 and is reset to 0. It is a field, so it carries on across
				    // imports.
				    if (importIndex>100) importIndex=0;
			        if (reader.Name.Equals("Event"))
			        {
			            importEvent(reader,t);
			        }
			        else
			        {
			            if (reader.Name.Equals("TimeSeries"))
			            {
				            importTimeSeries(reader,t);
			            }
			            else
			            {
			            	
			                try
					        {
					            importBagElement(reader,bag);
					        }
					        catch(Exception ex)
					        {
			                    throw ex;
						    }
						}
                    }                
                }
	            // We are done with the results
	            else if (reader.NodeType==XmlNodeType.EndElement)
		            return;
            }
        }

        private void importEvent(XmlReader reader, SWL.Test t)
        {
            // The time is taken from the first attribute by position, so Time must be the first
            // attribute on Event.
            DateTime timeStamp=XmlConvert.ToDateTime( (string) reader.GetAttribute(0),XmlDateTimeSerializationMode.Unspecified);
            string cause="";
	        string details="";
	        string ev="";
            
			while(reader.Read())
			{
	           if(reader.NodeType == XmlNodeType.Element)
	           {
   			        // The Event, Details and Cause children may come in any order. details is
   			        // never assigned, so every imported event is stored with empty details.
   			        if(reader.Name.Equals("Event")) ev=importText(reader);
   	                if(reader.Name.Equals("Details")) importText(reader); // ignore details for now
   	           
			        if(reader.Name.Equals("Cause")) cause=importText(reader);
			   }
			   else if (reader.NodeType==XmlNodeType.EndElement)
			        break;
			}
			
			t.SaveEvent(new Storage.TestEvent(ev,cause,details,timeStamp));
			
        }
        
        /// <summary>
        /// Returns the last Text node met before the element's end tag and leaves the reader on
        /// that end tag. An empty element returns "" without moving the reader. For example,
        /// &lt;A&gt;12.5&lt;/A&gt; gives "12.5".
        /// </summary>
        private string importText(XmlReader reader)
        {
	        string val="";
            if (reader.IsEmptyElement) return val;
            
            do
            {
		       if (	  reader.NodeType == XmlNodeType.Text) 
		            val=reader.Value;
		    	if (   reader.NodeType==XmlNodeType.EndElement) 
			            break;
            } while (reader.Read());

            return val;
        }
        
        /// <summary>
        /// Shared by importResults and importTimeSeries as a rolling progress value, because
        /// imports have no known total.
        /// </summary>
        private int importIndex=0;
        
        private void importTimeSeries(XmlReader reader, SWL.Test t)
        {
            // The parameter name is read from the first attribute by position, which the export
            // writes as ParameterName.
            string parameter=reader.GetAttribute(0);
            int count=0;
            while(reader.Read())
            {
	            if(reader.NodeType == XmlNodeType.Element)
	            {
	                if (reader.Name.Equals("Sample"))
	                {
	                // Expecting IX
	                
						    string ix=reader.GetAttribute(0);
							string val=importText(reader);
	                
							// The post-increment makes this true for the 1st, 101st, 201st sample
							// and so on, so progress is reported every 100 samples.
							if (count++ %100 == 0)
							    OnExportXmlNotifyProgress(importIndex++,"Importing " 
						                + reader.Name + " Data: "
						                + parameter + " " + ix);
							if (importIndex>100) importIndex=0;
						    
						    // Each sample is saved inside importTest's transaction. A Time that is
						    // not an integer, or a value that is not a double, throws and rolls
						    // back the whole import.
						    t.SaveSampel(parameter,Convert.ToInt32(ix) ,XmlConvert.ToDouble(val));
					}
				}
				// The sample serie is parsed
                else if (reader.NodeType==XmlNodeType.EndElement)
	                return;
	            
            }
        }
        
		public void CancelTWinExport(bool cancel)
        {
            // The cancel flag is a static on EltatixWinFile, so it is shared by every EltatixWin
            // export.
            EltatixWinFile.TWinExportCanceled=cancel;
        }

        /// <summary>
        /// A new exporter over Store is built on each call, and its result is returned unchanged.
        /// </summary>
        public TWINEXPORT_RES ExportToEltatixWin(EltatixStorage.Test t,string fileName, TimeSpan resolution)
        {
            EltatixWinFile twf=new EltatixWinFile(Store);
            // EltatixWin progress goes out through the same event as the XML export.
            twf.ExportTWinNotifyProgress+=(j,s) => OnExportXmlNotifyProgress(j,s);
            return twf.FileExport(t,fileName,resolution);
        }
	}
	
	/// <summary>
	/// Read-only view of one SWL.Test fixed at construction. It does not follow the manager's
	/// selection, and it converts data the same way as the matching TestManager members.
	/// </summary>
	class TestAccessor: Testspace
	{
        SWL.Test source;

        public TestAccessor(SWL.Test t)
        {
	        this.source=t;
        }		
        
	   public NamedFieldIndex	    TestSetup
	    {
		    get 
		    {
		        return source.TestBag("Settings");
		    }
	    }
		
	    public NamedFieldIndex	    Battery
	    {
		    get 
		    {
		        return source.TestBag("Battery");
		    }
	    }

	    public NamedFieldIndex	    Results
	    {
		    get
		    {
		        return source.TestBag("Results");
		    }
	    }
		

	    public List<StatusEvent>		StatusHistory
	    {
		    get
		    {
		        // As in TestManager, a stored Event or Cause string that names no enum member
		        // throws and aborts the whole list.
		        List<SWL.TestEvent> tEvents=source.StatusHistory;
		        List<StatusEvent> exportEvent=new List<StatusEvent>();
		        
		        foreach(SWL.TestEvent t in tEvents)
		        {
		            exportEvent.Add(new StatusEvent((STATUS) System.Enum.Parse(typeof(STATUS),t.Event,true),
		                                            (REASON)System.Enum.Parse(typeof(REASON),t.Cause,true),
		                                            t.TimeStamp,
		                                            t.Details));
		        }
		        return exportEvent;
		    }
	    }

	    public DateTime		TestStart
	    {
		    get
		    {
			    // Rebuilds the history from storage twice. It falls back to 1980-01-01 when there
			    // are no events.
			    if (StatusHistory.Count > 0)
					return	StatusHistory[0].TimeStamp;
			    
				return new DateTime(1980,1,1);
		    }
	    }
	    
	    public TimeSpan TestDuration
	    {
		    get
		    {
		        // A missing Discharge_Time gives a zero duration; a value of another type fails
		        // the cast.
		        return (TimeSpan) (((NamedField) Results)["Discharge_Time"] ?? TimeSpan.Zero);
		    }
	    }

		public List<intDouble> Data(string parameter)
	    {
		    return	source.Data(parameter);
	    }

	    public List<intDouble> LastSample(string parameter)
	    {
		    return	source.LastSample(parameter);
	    }


	    public int MeasuredCells
	    {
		    get { return	source.MeasuredCells; }
	    }
	    
		
	}
	
}
