/*
 * Runs a DoWork handler on a thread-pool thread and raises ProgressChanged and RunWorkerCompleted
 * on the thread that created the worker, using Invoke on a hidden Control. RunWorkerAsync marks
 * the worker busy under a lock and queues Run. Run calls DoWork, catches any exception, clears the
 * busy and cancellation flags, and then reports the outcome. CancelAsync only sets
 * CancellationPending, so the DoWork handler must poll it and set e.Cancel to end early.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;

namespace SmartDeviceGUI.Controls
{
	public class BackgroundWorker : Component
	{
		public BackgroundWorker()
		{
			// We need to create a window handle so we can interact with the main thread.
			_control = new Control();
			// Reading Handle forces the window to be created now, on the constructing thread.
			// Later Invoke calls need that handle and are marshalled to that thread.
			IntPtr h = _control.Handle;
		}

		public void CancelAsync()
		{
			CancellationPending = true;
		}

		protected virtual void OnDoWork(DoWorkEventArgs e)
		{
			if (DoWork != null)
				DoWork(this, e);
		}

		protected virtual void OnProgressChanged(ProgressChangedEventArgs e)
		{
			if (ProgressChanged != null)
				ProgressChanged(this, e);
		}

		protected virtual void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e)
		{
			if (RunWorkerCompleted != null)
				RunWorkerCompleted(this, e);
		}

		public void ReportProgress(int percentProgress, object userState)
		{
			if (!WorkerReportsProgress)
				throw new InvalidOperationException("The WorkerReportsProgress property is set to false.");
			// Invoke is synchronous, so the worker thread waits here until the ProgressChanged
			// handlers have returned on the UI thread.
			_control.Invoke(new OnProgressChangedDelegate(OnProgressChanged), new object[] { new ProgressChangedEventArgs(percentProgress, userState) });
		}

		public void ReportProgress(int percentProgress)
		{
			ReportProgress(percentProgress, null);
		}

		public void RunWorkerAsync(object argument)
		{
			// Checking and setting IsBusy inside one lock means that of two simultaneous calls
			// only one starts and the other throws. Monitor locks are reentrant, so the IsBusy
			// property's own lock does not block here.
			lock (_syncRoot)
			{
				if (IsBusy)
					throw new InvalidOperationException("IsBusy is true.");
				IsBusy = true;
				CancellationPending = false;
			}
			// The argument arrives in Run as stateInfo and is exposed to the handler as
			// DoWorkEventArgs.Argument.
			ThreadPool.QueueUserWorkItem(new WaitCallback(Run), argument);
		}

		public void RunWorkerAsync()
		{
			RunWorkerAsync(null);
		}

		public bool CancellationPending
		{
			get { return _cancellationPending; }
			private set { _cancellationPending = value; }
		}

		public bool IsBusy
		{
			get
			{
				bool result;
				lock (_syncRoot)
				{
					result = _isBusy;
				}
				return result;
			}
			private set
			{
				lock (_syncRoot)
				{
					_isBusy = value;
				}
			}
		}

		public bool WorkerReportsProgress
		{
			get { return _workerReportsProgress; }
			set { _workerReportsProgress = value; }
		}

		public bool WorkerSupportsCancellation
		{
			get { return _workerSupportsCancellation; }
			set { _workerSupportsCancellation = value; }
		}

		public event EventHandler<DoWorkEventArgs> DoWork;
		public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
		public event EventHandler<RunWorkerCompletedEventArgs> RunWorkerCompleted;

		private readonly Control _control;
		private readonly object _syncRoot = new object();

		private bool _cancellationPending;
		private bool _isBusy;

		private bool _workerReportsProgress;
		private bool _workerSupportsCancellation;

		private void Run(object stateInfo)
		{
			DoWorkEventArgs e = new DoWorkEventArgs(stateInfo);
			Exception error = null;
			try
			{
				OnDoWork(e);
			}
			catch (Exception ex)
			{
				// If DoWork throws, the exception travels to the UI thread as Error.
				error = ex;
			}
			// Both flags are cleared before the completion event, so a RunWorkerCompleted handler
			// sees IsBusy false and may start a new run.
			CancellationPending = false;
			IsBusy = false;
			// An exception takes precedence over e.Cancel, and e.Result is reported only when
			// neither applies. A handler that sets Cancel and then throws is therefore reported
			// with Error set and Cancelled false.
			if (error != null)
				_control.Invoke(new OnRunWorkerCompletedDelegate(OnRunWorkerCompleted), new object[] { new RunWorkerCompletedEventArgs(null, error, false) });
			else if (e.Cancel)
				_control.Invoke(new OnRunWorkerCompletedDelegate(OnRunWorkerCompleted), new object[] { new RunWorkerCompletedEventArgs(null, null, true) });
			else
				_control.Invoke(new OnRunWorkerCompletedDelegate(OnRunWorkerCompleted), new object[] { new RunWorkerCompletedEventArgs(e.Result, null, false) });
		}

		private delegate void OnProgressChangedDelegate(ProgressChangedEventArgs e);

		private delegate void OnRunWorkerCompletedDelegate(RunWorkerCompletedEventArgs e);
	}

	public class DoWorkEventArgs : CancelEventArgs
	{
		public DoWorkEventArgs(object argument)
			: base(false)
		{
			Argument = argument;
			Result = null;
		}

		public object Argument
		{
			get { return _argument; }
			private set { _argument = value; }
		}

		public object Result
		{
			get { return _result; }
			set { _result = value; }
		}

		private object _argument;
		private object _result;
	}

	public class ProgressChangedEventArgs : EventArgs
	{
		public ProgressChangedEventArgs(int progressPercentage, object userState)
		{
			ProgressPercentage = progressPercentage;
			UserState = userState;
		}

		public int ProgressPercentage
		{
			get { return _progressPercentage; }
			private set { _progressPercentage = value; }
		}

		public object UserState
		{
			get { return _userState; }
			private set { _userState = value; }
		}

		private int _progressPercentage;
		private object _userState;
	}

	public class RunWorkerCompletedEventArgs : EventArgs
	{
		public RunWorkerCompletedEventArgs(object result, Exception error, bool cancelled)
		{
			Result = result;
			Error = error;
			Cancelled = cancelled;
		}

		public object Result
		{
			get
			{
				// After a failed run, reading Result throws a TargetInvocationException that wraps
				// Error, so handlers should check Error first.
				if (Error != null)
					throw new TargetInvocationException(Error);
				return _result;
			}
			private set { _result = value; }
		}

		public bool Cancelled
		{
			get { return _cancelled; }
			private set { _cancelled = value; }
		}

		public Exception Error
		{
			get { return _error; }
			private set { _error = value; }
		}

		private object _result;
		private bool _cancelled;
		private Exception _error;

	}
}
