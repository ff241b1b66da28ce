/// <summary>
/// This Module displays a dialog with the method name and a progress bar
/// showing the progress during method execution.
/// </summary>
using System;
using System.Collections;
using System.Windows.Forms;
using SDKTYPELIBLib;
using ZenbeFen.SDKModule;
using ZenbeFen.JobManager;
using CWGenericSDKModule;
using System.Timers;

namespace ZenbeFen.SDKModule.MethodGUI
{
    /// <summary>
    /// Interaction Object implementing IXPObserverCallback to observe SDK variable changes
    /// </summary>
    public class MethodGUIBO : CWBaseSDKControl, IXPObserverCallback
    {
        /// <summary>
        /// Enumerates the status of method during execution
        /// </summary>
        public enum METHOD_GUI_STATUS
        {
            /// <summary>
            /// These integer values are written to the host variable
            /// __DDC__METHODGUI_GUISTATUS_ENUM, so renumbering them changes what the host reads.
            /// </summary>
            NonExisting = 0,
            NoMethodRunning = 1,
            MethodRunningClose = 2,
            MethodRunningOpen = 3,
        }

        // Default interval of the timer that shows the dialog
        private const int _ciTimerInterval = 4000;
        /// <summary>
        /// Reference to the visible GUI object
        /// </summary>
        private MethodGUI _MethodGUI;
        /// <summary>
        /// Job manager for concurrency protection to events and UI handling
        /// </summary>
        private clsJobManager _JobManager;
        /// <summary>
        /// Job executer for concurrency protection to events and UI handling
        /// </summary>
        private delAsyncJobExecute _JobExecuter;

        /// Timer object to toggle between display and hide dialog
        private System.Timers.Timer m_TimerShowGUI;
        /// Update count to protect against acq sequence
        private int m_iSequenceCount = 0;
        /// <summary>
        /// Stores the current method status
        /// </summary>
        private METHOD_GUI_STATUS _CurrentGUIStatus;

        /// <summary>
        /// Observer enumerations
        /// </summary>
        private enum OBSERVERS
        {
            /// <summary>
            /// Each value is passed as an observer id and comes back as the variable in OnUpdate.
            /// TIMER has no observer and is queued only by OnTimer.
            /// </summary>
            VISIBLE_ITEMS,
            STATUS,
            TIMER,
            TIMER_INTERVAL,
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public MethodGUIBO()
            : base(true)
        {
            // set up the sleep timer
            m_TimerShowGUI = new System.Timers.Timer(_ciTimerInterval);
            // The timer starts disabled and is armed by running-type status updates. Elapsed is
            // raised on a thread-pool thread, so OnTimer only queues a job.
            m_TimerShowGUI.Elapsed += new ElapsedEventHandler(this.OnTimer);
        }

        /// <summary>
        /// Initializes the module
        /// 
        /// </summary>
        protected override void OnInitialized()
        {
            string strFullName = this.GetType().Assembly.FullName;
            // FullName reads "Name, Version=..., Culture=..., PublicKeyToken=...", so the text
            // before the first comma is the simple assembly name.
            string strAssemblyName = strFullName.Substring(0, strFullName.IndexOf(','));

            _JobManager = new clsJobManager(false, -1, this.GetType(), strAssemblyName);
            _JobExecuter = new delAsyncJobExecute(this.ExecuteCall);

            // The dialog is created before any observer is added, because queued updates call into
            // it.
            _MethodGUI = new MethodGUI();
            _MethodGUI.Initialize(this.ComponentManager, this.SDKManager, this);

            //Add observer as "AddonData" to the component manager.
            //Add also adds an observer to start observing.
            this.ComponentManager.AddComponent
            (
                "GUISwitchStatus",
                new CWSingleObserver
                (
                    enumSDKAccessType.enumSDKAccessType_Online,
                    MethodGUI._cstrMethodGUI_MethodStatus_Enum,
                    this,
                    (int)OBSERVERS.STATUS,
                    new enumSDKStdAttributeObserver[] { enumSDKStdAttributeObserver.enumSDKStdAttributeObserver_Value }
                )
            );
            this.ComponentManager.AddComponent
            (
                "GUISwitchVisibleItems",
                new CWSingleObserver
                (
                    enumSDKAccessType.enumSDKAccessType_Online,
                    MethodGUI._cstrMethodGUI_VisibleDialogElements,
                    this,
                    (int)OBSERVERS.VISIBLE_ITEMS,
                    new enumSDKStdAttributeObserver[] { enumSDKStdAttributeObserver.enumSDKStdAttributeObserver_Value }
                )
            );
            this.ComponentManager.AddComponent
            (
                "GUITimerInterval",
                new CWSingleObserver
                (
                    enumSDKAccessType.enumSDKAccessType_Online,
                    MethodGUI._cstrMethodGUI_GUITimerInterval,
                    this,
                    (int)OBSERVERS.TIMER_INTERVAL,
                    new enumSDKStdAttributeObserver[] { enumSDKStdAttributeObserver.enumSDKStdAttributeObserver_Value }
                )
            );
       
            // make sure that only the close method enumerator is set
            SetMethodGUIStatus(METHOD_GUI_STATUS.NoMethodRunning);

            base.OnInitialized();
        }

        /// <summary>
        /// Releases the module
        /// </summary>
        protected override void OnRelease()
        {
            // NonExisting is set first, so jobs still in the queue are dropped by ExecuteCall and
            // the host sees the module gone before its observers are removed.
            SetMethodGUIStatus(METHOD_GUI_STATUS.NonExisting);
            this.ComponentManager.RemoveComponent("GUISwitchStatus");
            this.ComponentManager.RemoveComponent("GUISwitchVisibleItems");
            this.ComponentManager.RemoveComponent("GUITimerInterval");

            _MethodGUI.Release();

            _MethodGUI = null;
            // Stopped before the job manager goes, so no later tick queues a job on it.
            m_TimerShowGUI.Enabled = false;
            _JobManager = null;

            base.OnRelease();
        }

        /// <summary>
        /// Execution call for the Job manager
        /// 
        /// </summary>
        private bool ExecuteCall(clsAsyncJob Job, bool bSynchronous)
        {
            SDKUpdateJob oUpdateJob;


            oUpdateJob = Job as SDKUpdateJob;

            // The field starts at NonExisting, so jobs are ignored until OnInitialized sets
            // NoMethodRunning, and again after OnRelease.
            if (_CurrentGUIStatus != METHOD_GUI_STATUS.NonExisting)
            {
                if (null != (oUpdateJob))
                {
                    switch (oUpdateJob.Variable)
                    {
                        case (int)OBSERVERS.TIMER:
                            // A tick queued before FINISHED disabled the timer is dropped here.
                            // Disabling the timer makes each arming show the dialog at most once.
                            if (m_TimerShowGUI.Enabled)
                            {
                                m_TimerShowGUI.Enabled = false;
                                // don't use status in combination with private dialog sync, 
                                // since the status is modified by _MethodGUI.Show() to be close
                                if ((this.SDKManager as ISDKUserInteraction).PrivateDialogEnabled())
                                {
                                    // Raising TopMost briefly brings the dialog to the front
                                    // without keeping it above other windows. Open is set after
                                    // Show so that it overrides the Close status Show leaves
                                    // behind.
                                    _MethodGUI.TopMost = true;
                                    _MethodGUI.Show();
                                    _MethodGUI.TopMost = false;
                                    SetMethodGUIStatus(METHOD_GUI_STATUS.MethodRunningOpen);
                                }
                            }
                            break;

                        case (int)OBSERVERS.VISIBLE_ITEMS:
                            // Any nonzero value shows the dialog at once. Negative values or
                            // values above 65535 make Convert throw.
                            if (Convert.ToUInt16(oUpdateJob.UpdateValue) != 0)
                            {
                                // don't use status in combination with private dialog sync, 
                                // since the status is modified by _MethodGUI.Show() to be close
                                if ((this.SDKManager as ISDKUserInteraction).PrivateDialogEnabled())
                                {
                                    _MethodGUI.TopMost = true;
                                    _MethodGUI.Show();
                                    _MethodGUI.TopMost = false;
                                    SetMethodGUIStatus(METHOD_GUI_STATUS.MethodRunningOpen);
                                }
                            }
                            break;

                        case (int)OBSERVERS.STATUS:
                            switch (Convert.ToInt32(oUpdateJob.UpdateValue))
                            {
                                case (int)METHOD_STATUS.INACTIVE:
                                    break;

                                case (int)METHOD_STATUS.BEGIN_METHOD_SEQUENCE:
                                    // Nested sequences count up and down. FINISHED hides the
                                    // dialog only when the count is back at zero. For example,
                                    // BEGIN followed by FINISHED leaves the count at 1, and the
                                    // dialog stays.
                                    m_iSequenceCount++;
                                    break;

                                case (int)METHOD_STATUS.END_METHOD_SEQUENCE:
                                    m_iSequenceCount--;
                                    break;

                                case (int)METHOD_STATUS.FINISHED:
                                    if (m_iSequenceCount == 0)
                                    {
                                        m_TimerShowGUI.Enabled = false;
                                        _MethodGUI.Hide();
                                        SetMethodGUIStatus(METHOD_GUI_STATUS.NoMethodRunning);
                                    }
                                    break;

                                // remember: the following case statements fall through until the MethodRunning is reached
                                // or anything matches until RUNNING
                                case (int)METHOD_STATUS.RUNNING:
                                case (int)METHOD_STATUS.WAITING_USER_INPUT:
                                case (int)METHOD_STATUS.WAITING_IO:
                                case (int)METHOD_STATUS.WAITING_TIME:
                                case (int)METHOD_STATUS.ABORTING:
                                    // only close is the following available, because the dialog was killed by applying the private dialog sync
                                    SetMethodGUIStatus(METHOD_GUI_STATUS.MethodRunningClose);
                                    // SetMethodGUIStatus rejects Close while Open is current, so
                                    // an open dialog keeps reporting Open. The check re-arms the
                                    // timer after a timer-driven show and leaves a running
                                    // countdown alone.
                                    if (!m_TimerShowGUI.Enabled)
                                    {
                                        m_TimerShowGUI.Enabled = true;
                                    }
                                    break;
                            }
                            break;

                        case (int)OBSERVERS.TIMER_INTERVAL:
                            // The interval is in milliseconds and must be positive, or the timer
                            // throws. Changing it while the timer runs restarts the countdown.
                            OnTimerInterval(Convert.ToInt32(oUpdateJob.UpdateValue));
                            break;
                    }
                }
            }
            // The job is always reported as handled, including ignored updates and unknown status
            // values.
            return true;
        }

        private void OnTimerInterval(int interval)
        {
            m_TimerShowGUI.Interval = interval;
        }


        /// <summary>
        /// Executes a value change of the enumerator
        /// </summary>
        /// <param name="objValue">New enumerator value</param>
        public void ExecuteValue(enumSDKAccessType enAccessType, string strMenu, string strParam, object objValue)
        {
            WriteValue(enAccessType, strMenu, strParam, objValue);
        }

        /// <summary>
        /// Parses the host's init string "value=text;value=text" into the items of the
        /// enumerated edit: keys are the values, items the texts, the order list the keys in order.
        /// </summary>
        public void ParseInitString(string strInitString, out Hashtable htItems, ref ArrayList alItemsOrder)
        {
            htItems = new Hashtable();
            foreach (string strEntry in strInitString.Split(';'))
            {
                int iPos = strEntry.IndexOf('=');
                if (iPos >= 0)
                {
                    string strKey = strEntry.Substring(0, iPos).Trim();
                    htItems[strKey] = strEntry.Substring(iPos + 1).Trim();
                    alItemsOrder.Add(strKey);
                }
            }
        }

        /// <summary>
        /// Sets the new method GUI status
        /// </summary>
        /// <param name="newStatus">New method GUI status</param>
        public void SetMethodGUIStatus(METHOD_GUI_STATUS newStatus)
        {
            // check whether the new status differs to the current one
            if (newStatus != _CurrentGUIStatus)
            {
                // the current status MethodRunningOpen was set already in the observer update for
                // the scenario, the method was already shipped,
                if (!((_CurrentGUIStatus == METHOD_GUI_STATUS.MethodRunningOpen) &&
                      (newStatus == METHOD_GUI_STATUS.MethodRunningClose)))
                {
                    // The host is written only on a real change. Open to Close is skipped: with
                    // Open current, a running update asking for Close leaves both the field and
                    // the host at Open. Open to NoMethodRunning is written as 1.
                    _CurrentGUIStatus = newStatus;
                    ExecuteValue(enumSDKAccessType.enumSDKAccessType_Online,
                                 MethodGUI._cstrMethodGUI_MainMenu,
                                 MethodGUI._cstrMethodGUI_GUIStatus,
                                 (int)newStatus);
                }
            }
        }
        #region Callback functions

        /// <summary>
        /// Callback with change status
        /// 
        /// </summary>
        /// <param name="iVariable">Variable enumerator</param>
        /// <param name="enObserver">Value or type observer</param>
        /// <param name="newValue">New Value</param>
        public void OnUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
        {
            // Updates are queued rather than handled here, so they reach ExecuteCall through the
            // job manager in the same way as timer ticks.
            _JobManager.QueueJob(new SDKUpdateJob(iVariable, enObserver, newValue, 0, "UpdateJob", _JobExecuter));
        }

        private void OnTimer(object source, System.Timers.ElapsedEventArgs e)
        {
            // The value 0 is not read by the TIMER case.
            _JobManager.QueueJob(new SDKUpdateJob((int)OBSERVERS.TIMER, enumSDKStdAttributeObserver.enumSDKStdAttributeObserver_Value, 0, 0, "UpdateJob", _JobExecuter));
        }

        #endregion
    }
}
