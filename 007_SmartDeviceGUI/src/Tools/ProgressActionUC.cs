/*
 * Shows load progress for a FormBatteryViewModel as a text label, a line progress bar, a
 * percentage label and a sample-type label. DataBind maps each view-model property name to a
 * handler that copies the value into its control, and routes PropertyChanged through that map.
 * ShowProgressControl hosts the control in a modal TForm_Generic and blocks until that form
 * closes. CloseProgressControl can be called from another thread and runs Close on the form's
 * thread, which unhooks the bindings and closes the form.
 */
using System;
using System.Windows.Forms;
using Evlevex;
using SmartDeviceGUI.ViewModel;

namespace SmartDeviceGUI.Tools
{
    public partial class ProgressActionUC : UserControl
    {
        public event Action ProgressAction;
        private HashedPropertyChanged mvp = new HashedPropertyChanged();
        private TForm_Generic<ProgressActionUC> ProgressForm;
        private Action CloseAction;

        string logMod = "ProgressActionUC";

        public ProgressActionUC()
        {
            Trace("Ctor");
            // Close is private, so it is kept as an Action that CloseProgressControl can hand to
            // Invoke on the hosting form.
            CloseAction = Close;
            InitializeComponent();
        }
        protected void OnProgressAction()
        {
            if (ProgressAction != null)
            {
                ProgressAction();
            }
        }

        public FormBatteryViewModel BindingProperty { get; set; }

        /// <summary>
        /// Each call adds one more handler per property name and one more PropertyChanged
        /// subscription, so binding twice updates each control twice per change. Once Close has set
        /// mvp to null, the check below builds a fresh map.
        /// </summary>
        public void DataBind(FormBatteryViewModel testSess)
        {
           Trace("DataBind");

            BindingProperty = testSess;
            if (mvp == null)
                mvp = new HashedPropertyChanged();
            if (BindingProperty != null)
            {
                mvp["LoadingDataText"] = mvp["LoadingDataText"] +
                    ((s, e) =>
                    {
                        // Refresh repaints the label immediately instead of waiting for the next
                        // paint message.
                        lblProgText.Text = BindingProperty.LoadingDataText;
                        lblProgText.Refresh();
                    });

                mvp["LoadedDataPercentageValue"] = mvp["LoadedDataPercentageValue"] +
                    ((s,e)=>
                    {       
                        Progressbar.Value = BindingProperty.LoadedDataPercentageValue;
                        Progressbar.Refresh();
                    });

                mvp["LoadedDataPercentageText"] = mvp["LoadedDataPercentageText"] +
                     ((s, e) =>
                     {
                         lblProgressVal.Text = BindingProperty.LoadedDataPercentageText;
                         lblProgressVal.Refresh();
                     });

                mvp["LoadingSampleType"] = mvp["LoadingSampleType"] +
                     ((s, e) =>
                     {
                         lblTotalLoadedData.Text = BindingProperty.LoadingSampleType;
                         lblTotalLoadedData.Refresh();
                     });

                BindingProperty.PropertyChanged += mvp.Push;
                // A null property name is the standard signal that all properties changed; pushing
                // it once lets the controls take the view model's current values before the first
                // real change.
                mvp.Push(BindingProperty, new System.ComponentModel.PropertyChangedEventArgs(null));

            }
        }

        public void ShowProgressControl()
        {
            ShowProgressControl(null);
        }

        public void ShowProgressControl(Action progressAction)
        {
           

            // This check stops a second dialog from opening while one is shown. ShowDialog blocks
            // until Close shuts the form, and only then is the form disposed and the field cleared
            // for the next call.
            if (ProgressForm == null)
            {
                try
                {

                    Trace("ShowProgressControl");
                    ProgressForm = new TForm_Generic<ProgressActionUC>();
                    ProgressForm.Init(this, ScreenPositions.CenterOfScreen);

                    if (progressAction != null)
                    {
                        ProgressForm.FormAction = progressAction;
                    }
                    
                    ProgressForm.ShowDialog();

                    Trace("After ShowDialog()");

                    ProgressForm.Dispose();
                    ProgressForm = null;
                }
                catch (ObjectDisposedException oex)
                {
                    Logger.Write(logMod, Logger.LogLevel.SEVERE, "ShowProgressControl", oex);
                }
            }
        }

        public void CloseProgressControl()
        {
            try
            {

                if (ProgressForm != null)
                {
                    Logg(Logger.LogLevel.AUX, "ProgressActionUC CloseProgressControl");

                    // Off the UI thread, Invoke runs CloseAction on the form's thread and waits
                    // for it. A form that is already disposed raises ObjectDisposedException,
                    // which is logged and ignored.
                    if (ProgressForm.InvokeRequired)
                        ProgressForm.Invoke(ProgressForm.Child.CloseAction);
                    else
                        ProgressForm.Child.CloseAction();
                }
            }
            catch (ObjectDisposedException)
            {
                Logg(Logger.LogLevel.AUX, "ProgressActionUC CloseProgressControl ObjectDisposedException");
            }

        }
       
        private void Close()
        {
            Trace("Close");
            // The handler is unhooked before the map is cleared, so no later PropertyChanged
            // reaches a cleared or null map. Closing the form then ends ShowDialog in
            // ShowProgressControl.
            if (mvp != null)
            {
                if (BindingProperty != null)
                {
                    BindingProperty.PropertyChanged -= mvp.Push;
                }


                mvp.Clear();
                mvp = null;
            }

            if (ProgressForm != null)
            {
                ProgressForm.Close();
            }
        }

        void Logg(Logger.LogLevel lev, string msg)
        {
            Logger.Write(logMod, lev, msg);
        }

        void Trace(string msg)
        {
            Logger.Write(logMod, Logger.LogLevel.DEBUG, msg);
        }

    }
}
