/*
 * Shows a top-most dialog that mirrors a running method's state, read from SDK variables, and
 * writes the user's answers back through MethodGUIBO. Initialize registers one observer per
 * variable with the component manager. Each change arrives through OnUpdate, is queued as an
 * SDKUpdateJob, and is applied to the controls in ExecuteCall, chosen by the METHODGUI id given
 * when that observer was registered. The variable named by the edit-field name gets its own pair
 * of observers, which are replaced whenever that name changes. User input ends either in okDialog,
 * which sends the edit value, the 1-based choice and a button-pressed flag, or in abortDialog,
 * which sends the abort flag; m_editStarted, shared by the input handlers and ExecuteCall, keeps
 * incoming values from overwriting text being typed.
 */
namespace ZenbeFen.SDKModule.MethodGUI
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Reflection;
    using CWGenericSDKModule;
    using ZenbeFen.JobManager;

	/// <summary>
	/// Serves as the callback for both standard SDK observers and label-module observers, and both
	/// callback paths feed the same job queue.
	/// </summary>
	public class MethodGUI : System.Windows.Forms.Form, CWGenericSDKModule.IXPObserverCallback, CWGenericSDKModule.IXPLabelModuleObserverCallback
	{
        #region Class_Enums
        
        //Table Variables from SDK.
		private enum METHODGUI {
			/// <summary>
			/// Each GUI_ value is passed as the integer id when an observer is registered, and
			/// ExecuteCall switches on that id. GUI_EDITVAR_VALUE is shared by the edit variable's
			/// value observer and its label observer.
			/// </summary>
			GUI_CAPTION,
			GUI_METHOD_NAME,
			GUI_METHOD_STATUS_ENUM,
			GUI_METHOD_ACCESS_TYPE,
			GUI_BUTTONBARABORT_ENUM,
			GUI_VISIBLEDIALOGELEMENTS,
			GUI_CHOICES,
			GUI_PROMPTMESSAGE,
			GUI_ICON_ENUM,
			GUI_EDITFIELD_VARNAME,
			GUI_DIALOGBUTTON1_ENUM,
            GUI_EDITVAR_VALUE,
			EXEC_CLOCAL_CHAR,
			EXEC_CLOCAL_SINT2,
			EXEC_CLOCAL_SINT4,
			EXEC_CLOCAL_UINT2,
			EXEC_CLOCAL_UINT4,
			EXEC_CLOCAL_FLOAT,
			EXEC_CLOCAL_DOUBLE,
			EXEC_METHOD_LABEL,
			EXEC_CHOICES,
			EXEC_PROMPT_MESSAGE,
			EXEC_INPUTLABEL,
		};
        #endregion

        #region Class_Constants
        //DDTag
        public const string _cstrMethodGUI_PDTAG = "__DDC_ADDONS.0.PD_TAG";
        /// <summary>
        /// MainMenu is passed as the second argument of every ExecuteValue call in this class.
        /// </summary>
        public const string _cstrMethodGUI_MethodStatus_Enum = "__DDC_ADDONS.0.__DDC__METHODGUI_METHODSTATUS_ENUM";
        public const string _cstrMethodGUI_VisibleDialogElements = "__DDC_ADDONS.0.__DDC__METHODGUI_VISIBLEDIALOGELEMENTS";
        public const string _cstrMethodGUI_GUIStatus = "__DDC_ADDONS.0.__DDC__METHODGUI_GUISTATUS_ENUM";
        public const string _cstrMethodGUI_GUITimerInterval = "__DDC_ADDONS.0.__DDC__METHODGUI_GUITIMERINTERVAL";
        public const string _cstrMethodGUI_MainMenu = "__DDC_ADDONS.0.__DDC__METHODGUI_MENU";
        
        //Global constants
        private const string _cstrMethodGUI_MethodName                  = "__DDC_ADDONS.0.__DDC__METHODGUI_METHODNAME";
        private const string _cstrMethodGUI_MethodAccessMode_Enum       = "__DDC_ADDONS.0.__DDC__METHODGUI_METHOD_ACCESSMODE_ENUM";
        private const string _cstrMethodGUI_Choices                     = "__DDC_ADDONS.0.__DDC__METHODGUI_CHOICES";
        /// <summary>
        /// Receives the chosen list entry as a 1-based index, written in okDialog.
        /// </summary>
        private const string _cstrMethodGUI_ChoicesResult               = "__DDC_ADDONS.0.__DDC__METHODGUI_CHOICESRESULT";
        private const string _cstrMethodGUI_PromptMessage               = "__DDC_ADDONS.0.__DDC__METHODGUI_PROMPTMESSAGE";
        private const string _cstrMethodGUI_Icon_Enum                   = "__DDC_ADDONS.0.__DDC__METHODGUI_ICON_ENUM";
        private const string _cstrMethodGUI_ButtonBarAbort_Enum         = "__DDC_ADDONS.0.__DDC__METHODGUI_BUTTONBARABORT_ENUM";
        private const string _cstrMethodGUI_EditField_VarName           = "__DDC_ADDONS.0.__DDC__METHODGUI_EDITFIELD_VARNAME";
        private const string _cstrMethodGUI_DialogButton1_Enum          = "__DDC_ADDONS.0.__DDC__METHODGUI_DIALOGBUTTON1_ENUM";
        private const string _cstrMethodExec_CLocal_Char                = "__DDC_ADDONS.0.__DDC__METHODEXEC_CLOCAL_CHAR";
        private const string _cstrMethodExec_CLocal_SInt2               = "__DDC_ADDONS.0.__DDC__METHODEXEC_CLOCAL_SINT2";
        private const string _cstrMethodExec_CLocal_SInt4               = "__DDC_ADDONS.0.__DDC__METHODEXEC_CLOCAL_SINT4";
        private const string _cstrMethodExec_CLocal_UInt2               = "__DDC_ADDONS.0.__DDC__METHODEXEC_CLOCAL_UINT2";
        private const string _cstrMethodExec_CLocal_UInt4               = "__DDC_ADDONS.0.__DDC__METHODEXEC_CLOCAL_UINT4";
        private const string _cstrMethodExec_CLocal_Float               = "__DDC_ADDONS.0.__DDC__METHODEXEC_CLOCAL_FLOAT";
        private const string _cstrMethodExec_CLocal_Double              = "__DDC_ADDONS.0.__DDC__METHODEXEC_CLOCAL_DOUBLE";
        private const string _cstrMethodExec_MethodLabel                = "__DDC_ADDONS.0.__DDC__METHODEXEC_METHODLABEL";
        private const string _cstrMethodExec_Choices                    = "__DDC_ADDONS.0.__DDC__METHODEXEC_CHOICES";
        private const string _cstrMethodExec_PromptMessage              = "__DDC_ADDONS.0.__DDC__METHODEXEC_PROMPTMESSAGE";
        private const string _cstrMethodExec_InputLabel                 = "__DDC_ADDONS.0.__DDC__METHODEXEC_INPUTLABEL";

        // For visible dialog elements
        private const int _ciChoiceVisible              = 0x01;
        /// <summary>
        /// These are bits of the VISIBLEDIALOGELEMENTS value tested in EnableDisableControls. For
        /// example, 0x1A shows the prompt (0x02), the edit field (0x08) and the OK button (0x10),
        /// and hides the choice list and the icon.
        /// </summary>
        private const int _ciPromptVisible              = 0x02;
        private const int _ciIconVisible                = 0x04;
        private const int _ciEditVisible                = 0x08;
        private const int _ciButtonVisible              = 0x10;

        //For Icon Display.
        private const int _ciIconNo                     = 0;
        /// <summary>
        /// These are the ICON_ENUM values handled in ExecuteCall: 0 clears the picture, and any
        /// number outside 0 to 4 leaves the current picture unchanged. The .ico names are manifest
        /// resource names that SetIcon loads.
        /// </summary>
        private const int _ciIconQuestion               = 1;
        private const int _ciIconExclamation            = 2;
        private const int _ciIconInformation            = 3;
        private const int _ciIconStop                   = 4;
        private const string _cstrIconQuestion          = "MethodGUI.Question.ico";
        private const string _cstrIconExclamation       = "MethodGUI.Exclamation.ico";
        private const string _cstrIconInformation       = "MethodGUI.Information.ico";
        private const string _cstrIconStop              = "MethodGUI.Stop.ico";
        private const string _cstrIconOutOfRange        = "MethodGUI.OutOfRange.ico";

        //BUttonBar
        private const int _ciButtonPressed              = 0x2;

        //GUI Dialog Element Observation Status String
        public const string _cstrStatusInactive         = "Inactive";
        /// <summary>
        /// Text shown in labelStatus for each METHOD_STATUS value.
        /// </summary>
        public const string _cstrStatusBeginMethodSequence   = "Begin method sequence";
        public const string _cstrStatusEndMethodSequence     = "End method sequence";
        public const string _cstrStatusRunning          = "Running";
        public const string _cstrStatusWaitingUserInput = "Waiting for user input";
        public const string _cstrStatusWaitingIO        = "Waiting for IO";
        public const string _cstrStatusWaitingTime      = "Waiting for timeout";
        public const string _cstrStatusAborting         = "Aborting ...";
        public const string _cstrStatusFinished         = "Finished";

        //Edit Variable Access
        private const int _ciMethodAccessType_Offline = 0;
        /// <summary>
        /// Compared against the byte received for GUI_METHOD_ACCESS_TYPE.
        /// </summary>
        private const int _ciMethodAccessType_Online = 1;

        #endregion

        #region Class_Member
        //Job Manager
        private clsJobManager               _JobManager                 = null;
        /// <summary>
        /// Delegate carried by every queued SDKUpdateJob, so that the job manager applies the
        /// update through ExecuteCall.
        /// </summary>
        private delAsyncJobExecute          _JobExecuter                = null;
        /// <summary>
        /// Maps a raw value string (the key) to its display item (the value), filled from the edit
        /// variable's init string. It stays null until the first non-empty init string arrives.
        /// </summary>
        private Hashtable                   _htComboBoxItems            = null;
        /// <summary>
        /// Trimmed name of the variable currently shown in the edit field, or null when no variable
        /// is observed.
        /// </summary>
        private string                      m_strCurrentEditVariable    = null;
        /// <summary>
        /// Most recent raw value of the edit variable. Its runtime type decides how typed text is
        /// validated and converted before it is written.
        /// </summary>
        private object                      m_objLastUpdate             = null;
        /// <summary>
        /// Access type used for the edit variable's observers and for the values written back. It
        /// starts as online until GUI_METHOD_ACCESS_TYPE says otherwise.
        /// </summary>
        private SDKTYPELIBLib.enumSDKAccessType m_enCurrentAccessType    = SDKTYPELIBLib.enumSDKAccessType.enumSDKAccessType_Online;
        private IXPComponentManager         _ComponentManager           = null;
        private SDKTYPELIBLib.ISDKManager   _SDKManager                 = null;
        private MethodGUIBO                 _BO                         = null;
        /// <summary>
        /// Set by Release, so that jobs still queued afterwards are skipped in ExecuteCall.
        /// </summary>
        private bool                        _bIsReleased                = false;

        //Edit Methods
        private bool                        m_editStarted               = false;
        /// <summary>
        /// String form of the last value written into the edit text, used as the lookup key into
        /// _htComboBoxItems. It is reset to empty when the edit variable or the visible elements
        /// change.
        /// </summary>
        private string                      _lastTextBoxUpdate          = null;
        #endregion

        #region Class_Controls
        private System.Windows.Forms.Label labelPromptMessage;
        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.Button buttonMethod;
        private System.Windows.Forms.Button buttonAbort;
        private System.Windows.Forms.Panel panelButtonBar;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Label labelMethod;
        private System.Windows.Forms.PictureBox pictureBoxIcon;
        private System.Windows.Forms.TextBox textEdit;
        private System.Windows.Forms.Label labelEdit;
        private System.Windows.Forms.ListBox listBoxChoices;
        private System.Windows.Forms.PictureBox pictureBoxEditStatus;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.ComboBox comboBoxEdit;
		private System.ComponentModel.Container components = null;
        #endregion

        #region Class_Methods

		/// <summary>
		/// Builds the controls only. Initialize must follow before any observer update arrives,
		/// because OnUpdate uses the job manager that Initialize creates.
		/// </summary>
		public MethodGUI()
		{
			InitializeComponent();

			// Add user event handlers
			this.VisibleChanged += new EventHandler(this.OnVisibleChanged);
			_bIsReleased = false;
		}

        /// <summary>
        /// Stores the SDK objects, creates the job queue and registers the fixed observers. Each of
        /// these observers is registered online, with this form as its callback, and reports only
        /// the Value attribute.
        /// </summary>
        public void Initialize(IXPComponentManager pComponentManager, SDKTYPELIBLib.ISDKManager pManager, MethodGUIBO pBO)
        {
            _ComponentManager = pComponentManager;
            _SDKManager = pManager;
            _BO = pBO;

            _JobManager = new clsJobManager(false, -1, this.GetType(), "MethodGUI");
            // Every job queued by OnUpdate carries this delegate, which is how queued updates
            // reach ExecuteCall.
            _JobExecuter = new delAsyncJobExecute(this.ExecuteCall);
  
            // Add components and observers
			#region TagDictionaryConfiguration

            // Global
            _ComponentManager.AddComponent("PDTAG",
                new CWSingleObserver(SDKTYPELIBLib.enumSDKAccessType.enumSDKAccessType_Online,
                    _cstrMethodGUI_PDTAG, this, (int)METHODGUI.GUI_CAPTION,
                    SDKTYPELIBLib.enumSDKStdAttributeObserver.enumSDKStdAttributeObserver_Value
                ));
            // The following variables must be in numerical order!!!
            _ComponentManager.AddComponent("GUI01", // METHODGUI.METHODNAME
                new CWSingleObserver(SDKTYPELIBLib.enumSDKAccessType.enumSDKAccessType_Online,
                    _cstrMethodGUI_MethodName, this, (int)METHODGUI.GUI_METHOD_NAME,
                    SDKTYPELIBLib.enumSDKStdAttributeObserver.enumSDKStdAttributeObserver_Value
                ));
            _ComponentManager.AddComponent("GUI02", // METHODGUI.METHODSTATUS_ENUM
                new CWSingleObserver(SDKTYPELIBLib.enumSDKAccessType.enumSDKAccessType_Online,
                _cstrMethodGUI_MethodStatus_Enum, this, (int)METHODGUI.GUI_METHOD_STATUS_ENUM,
                SDKTYPELIBLib.enumSDKStdAttributeObserver.enumSDKStdAttributeObserver_Value
                ));
            _ComponentManager.AddComponent("GUI03", // METHODGUI.METHODACCESSMODE_ENUM
                new CWSingleObserver(SDKTYPELIBLib.enumSDKAccessType.enumSDKAccessType_Online,
                _cstrMethodGUI_MethodAccessMode_Enum, this, (int)METHODGUI.GUI_METHOD_ACCESS_TYPE,
                SDKTYPELIBLib.enumSDKStdAttributeObserver.enumSDKStdAttributeObserver_Value
                ));
            _ComponentManager.AddComponent("GUI04", // METHODGUI.BUTTONBARABORT_ENUM
                new CWSingleObserver(SDKTYPELIBLib.enumSDKAccessType.enumSDKAccessType_Online,
                _cstrMethodGUI_ButtonBarAbort_Enum, this, (int)METHODGUI.GUI_BUTTONBARABORT_ENUM,
                SDKTYPELIBLib.enumSDKStdAttributeObserver.enumSDKStdAttributeObserver_Value
                ));
            _ComponentManager.AddComponent("GUI05", // METHODGUI.VISIBLEDIALOGELEMENTS
                new CWSingleObserver(SDKTYPELIBLib.enumSDKAccessType.enumSDKAccessType_Online,
                    _cstrMethodGUI_VisibleDialogElements, this, (int)METHODGUI.GUI_VISIBLEDIALOGELEMENTS,
                    SDKTYPELIBLib.enumSDKStdAttributeObserver.enumSDKStdAttributeObserver_Value
                ));
            _ComponentManager.AddComponent("GUI06", // METHODGUI.CHOICES
                new CWSingleObserver(SDKTYPELIBLib.enumSDKAccessType.enumSDKAccessType_Online,
                    _cstrMethodGUI_Choices, this, (int)METHODGUI.GUI_CHOICES,
                    SDKTYPELIBLib.enumSDKStdAttributeObserver.enumSDKStdAttributeObserver_Value
                ));
            _ComponentManager.AddComponent("GUI07", // METHODGUI.PROMPTMESSAGE
                new CWSingleObserver(SDKTYPELIBLib.enumSDKAccessType.enumSDKAccessType_Online,
                    _cstrMethodGUI_PromptMessage, this, (int)METHODGUI.GUI_PROMPTMESSAGE,
                    SDKTYPELIBLib.enumSDKStdAttributeObserver.enumSDKStdAttributeObserver_Value
                ));
            _ComponentManager.AddComponent("GUI08", // METHODGUI.ICON_ENUM
                new CWSingleObserver(SDKTYPELIBLib.enumSDKAccessType.enumSDKAccessType_Online,
                    _cstrMethodGUI_Icon_Enum, this, (int)METHODGUI.GUI_ICON_ENUM,
                    SDKTYPELIBLib.enumSDKStdAttributeObserver.enumSDKStdAttributeObserver_Value
                ));
            
            // Only the edit-field name is observed here; the variable it names gets its own
            // observers in ExecuteCall.
            _ComponentManager.AddComponent("GUI09", // METHODGUI.EDITFIELD_VARNAME
                new CWSingleObserver(SDKTYPELIBLib.enumSDKAccessType.enumSDKAccessType_Online,
                _cstrMethodGUI_EditField_VarName, this, (int)METHODGUI.GUI_EDITFIELD_VARNAME,
                SDKTYPELIBLib.enumSDKStdAttributeObserver.enumSDKStdAttributeObserver_Value
                ));
            _ComponentManager.AddComponent("GUI10", // METHODGUI.DIALOGBUTTON1_ENUM
                new CWSingleObserver(SDKTYPELIBLib.enumSDKAccessType.enumSDKAccessType_Online,
                    _cstrMethodGUI_DialogButton1_Enum, this, (int)METHODGUI.GUI_DIALOGBUTTON1_ENUM,
                    SDKTYPELIBLib.enumSDKStdAttributeObserver.enumSDKStdAttributeObserver_Value
                ));
       		#endregion
        }
        
        /// <summary>
        /// Drops the references to the SDK objects and marks the form as released, so queued jobs
        /// that reach ExecuteCall after this point do nothing.
        /// </summary>
        public void Release()
        {
            _bIsReleased = true;
            _ComponentManager = null;
            _SDKManager       = null;
            _BO               = null;
            _JobManager       = null;
            _JobExecuter      = null;

        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Runs on every visibility change, so the form is activated and raised both when it is
		/// shown and when it is hidden.
		/// </summary>
		public void OnVisibleChanged(object obj, EventArgs args)
		{
			this.Activate();
			this.BringToFront();
		}

        /// <summary>
        /// Standard observer callback. It wraps the variable id, the observed attribute and the new
        /// value in an SDKUpdateJob and queues it instead of touching the controls directly.
        /// </summary>
        public void OnUpdate(int iVariable, SDKTYPELIBLib.enumSDKStdAttributeObserver enObserver, object newValue)
        {
            _JobManager.QueueJob(new SDKUpdateJob(iVariable, enObserver, newValue, 0, "UpdateJob", _JobExecuter));
        }

        /// <summary>
        /// Label-module callback. ExecuteCall tells these jobs apart from attribute updates by an
        /// AttributeObservation of -1 and then reads LabelObservation.
        /// </summary>
        void CWGenericSDKModule.IXPLabelModuleObserverCallback.OnUpdate(int iVariable, CWGenericSDKModule.enumLabelModuleObserverType enObserver, object newValue)
        {
            _JobManager.QueueJob(new SDKUpdateJob(iVariable, enObserver, newValue, 0, "UpdateJob", _JobExecuter));
        }

        /// <summary>
        /// Applies one queued update to the form according to its variable id. Jobs that aren't an
        /// SDKUpdateJob, and all jobs after Release, are ignored. The method returns true in every
        /// case.
        /// </summary>
        private bool ExecuteCall(clsAsyncJob Job, bool bSynchronous)
        {
            if (!_bIsReleased && Job as SDKUpdateJob != null)
            {
                SDKUpdateJob UpdateEvent = Job as SDKUpdateJob;
                object oValue = UpdateEvent.UpdateValue;

                switch (UpdateEvent.Variable)
                {
                    // The PD tag becomes the window title.
                    case (int)METHODGUI.GUI_CAPTION     : this.Text = Convert.ToString(UpdateEvent.UpdateValue);
                        break;

                    case (int)METHODGUI.GUI_VISIBLEDIALOGELEMENTS:
                        EnableDisableControls(Convert.ToInt32(oValue));
                        // Focus returns to the OK button whenever that button is visible, so Enter
                        // confirms by default. The same step follows updates to the method name,
                        // the prompt and the choices.
                        if (buttonMethod.Visible == true)
                        {
                            buttonMethod.Focus();
                        }
                        break;

                    case (int)METHODGUI.GUI_METHOD_ACCESS_TYPE:
                        // 1 selects Online and any other value Offline. The result applies to the
                        // edit observers created afterwards and to the value written in okDialog.
                        if (Convert.ToByte(oValue) == _ciMethodAccessType_Online)
                        {
                            m_enCurrentAccessType = SDKTYPELIBLib.enumSDKAccessType.enumSDKAccessType_Online;
                        }
                        else
                        {
                            m_enCurrentAccessType = SDKTYPELIBLib.enumSDKAccessType.enumSDKAccessType_Offline;
                        }
                        break;
                    case (int)METHODGUI.GUI_METHOD_NAME:
                        // Reset label
                        labelMethod.Text = oValue.ToString();
                        if (buttonMethod.Visible == true)
                        {
                            buttonMethod.Focus();
                        }
                        break;

                    case (int)METHODGUI.GUI_METHOD_STATUS_ENUM:
                        // The abort button stays enabled for every status except FINISHED,
                        // including statuses that aren't recognized.
                        buttonAbort.Enabled = (Convert.ToInt32(oValue) != (int)METHOD_STATUS.FINISHED);
                        switch ((METHOD_STATUS)Convert.ToInt32(oValue)) 
                        {
                            case METHOD_STATUS.ABORTING: 
                                labelStatus.Text = _cstrStatusAborting;
                                break;
                            case METHOD_STATUS.BEGIN_METHOD_SEQUENCE :
                                labelStatus.Text = _cstrStatusBeginMethodSequence;
                                break;
                            case METHOD_STATUS.END_METHOD_SEQUENCE: 
                                labelStatus.Text = _cstrStatusEndMethodSequence;
                                break;
                            case METHOD_STATUS.FINISHED         : 
                                labelStatus.Text = _cstrStatusFinished;
                                break;
                            case METHOD_STATUS.INACTIVE         : 
                                labelStatus.Text = _cstrStatusInactive;
                                break;
                            case METHOD_STATUS.RUNNING          : 
                                labelStatus.Text = _cstrStatusRunning;
                                break;
                            case METHOD_STATUS.WAITING_IO       : 
                                labelStatus.Text = _cstrStatusWaitingIO;
                                break;
                            case METHOD_STATUS.WAITING_TIME     : 
                                labelStatus.Text = _cstrStatusWaitingTime;
                                break;
                            case METHOD_STATUS.WAITING_USER_INPUT: 
                                labelStatus.Text = _cstrStatusWaitingUserInput;
                                // When the SDK reports that private dialogs are disabled, the form
                                // confirms itself at once through okDialog with whatever the
                                // controls hold. Otherwise it waits for the user.
                                if ((_SDKManager as SDKTYPELIBLib.ISDKUserInteraction).PrivateDialogEnabled())
                                {
                                    buttonMethod.Focus();
                                }
                                else
                                {
                                    okDialog();
                                }
                                break;
                            default:
                                // Any status not listed above shows this text, and the abort
                                // button stays enabled.
                                labelStatus.Text = "Error: Not recognized status!";
                                break;  
                        }

                        break;

                    case (int)METHODGUI.GUI_ICON_ENUM:
                        switch (Convert.ToInt32(oValue))
                        {
                            // 0 removes the picture without disposing the old image, while the
                            // other listed values load an embedded icon.
                            case _ciIconNo:
                                pictureBoxIcon.Image = null;
                                break;
                            case _ciIconQuestion:
                                SetIcon(pictureBoxIcon, _cstrIconQuestion);
                                break;
                            case _ciIconExclamation:
                                SetIcon(pictureBoxIcon, _cstrIconExclamation);
                                break;
                            case _ciIconInformation:
                                SetIcon(pictureBoxIcon, _cstrIconInformation);
                                break;
                            case _ciIconStop:
                                SetIcon(pictureBoxIcon, _cstrIconStop);
                                break;

                        }
                        break;

                    case (int)METHODGUI.GUI_PROMPTMESSAGE:
                        // Reset Prompt Message
                        labelPromptMessage.Text = oValue.ToString().TrimEnd(new char[] { ' ' });
                        if (buttonMethod.Visible == true)
                        {
                            buttonMethod.Focus();
                        }
                        break;

                    case (int)METHODGUI.GUI_CHOICES:

                        // Splits a semicolon-separated list. For example, "Open;Close;Reset  "
                        // yields Open, Close and Reset, and trailing spaces are trimmed only from
                        // the last entry. The loop stops when ';' is the first character, so
                        // ";A;B" becomes a single entry ";A;B". An empty string yields one empty
                        // entry, and a null or non-string value leaves the list empty.
                        string strChoices = oValue as string;
                        string strTemp;
                        int iPos = 0;
                        // Delete any old choices from the list control
                        listBoxChoices.Items.Clear();
                        if (strChoices != null)
                        {
                            while((iPos = strChoices.IndexOf(';')) > 0)
                            {
                                strTemp = strChoices.Substring(0, iPos);
                                strChoices = strChoices.Substring(iPos + 1);
                                listBoxChoices.Items.Add(strTemp);
                            }
                            // Last choice
                            listBoxChoices.Items.Add(strChoices.TrimEnd(new char[] { ' ' }));
                            // The first entry is preselected, so okDialog sends 1 if the user
                            // makes no choice.
                            listBoxChoices.SelectedIndex = 0;
                        }
                        if (buttonMethod.Visible == true)
                        {
                            buttonMethod.Focus();
                        }
                        break;

                    case (int)METHODGUI.GUI_EDITFIELD_VARNAME:
                        // Update Edit Block
						if (m_strCurrentEditVariable != null)
						{
							// The old observers are removed when the name changes or is cleared.
							// The same name with only trailing spaces added keeps them; for
							// example, "Temp  " after "Temp" changes nothing.
							if (oValue == null || m_strCurrentEditVariable != oValue.ToString().TrimEnd(new char[] { ' ' }))
							{
								_ComponentManager.RemoveComponent("EditVar");
                                _ComponentManager.RemoveComponent("EditVarLabel");
							}
						}
                        // Cleared so that a value of the previous variable can't select an item in
                        // the new combo list.
                        _lastTextBoxUpdate = "";
						if (oValue != null)
						{
							if (m_strCurrentEditVariable != oValue.ToString().TrimEnd(new char[] { ' ' }))
							{
								m_strCurrentEditVariable = oValue.ToString().TrimEnd(new char[] { ' ' });								
								// Both new observers report under GUI_EDITVAR_VALUE and use the
								// access type that is current at this moment, so an access-mode
								// update must arrive before the name to take effect. The value
								// observer also watches the Type attribute, and ExecuteCall
								// ignores those updates.
								_ComponentManager.AddComponent("EditVar", new CWSingleObserver(
										m_enCurrentAccessType, m_strCurrentEditVariable, this,
										(int) METHODGUI.GUI_EDITVAR_VALUE,
										SDKTYPELIBLib.enumSDKStdAttributeObserver.enumSDKStdAttributeObserver_Value,
                                        SDKTYPELIBLib.enumSDKStdAttributeObserver.enumSDKStdAttributeObserver_Type));

                                // This label observer supplies the description shown in labelEdit
                                // and the init string that fills the combo list.
                                _ComponentManager.AddComponent("EditVarLabel", new CWLabelModuleObserver(
                                        m_enCurrentAccessType, "GLOBAL", m_strCurrentEditVariable, this,
                                        (int)METHODGUI.GUI_EDITVAR_VALUE,
                                        CWGenericSDKModule.enumLabelModuleObserverType.enumLabelModuleObserverType_Description,
                                        CWGenericSDKModule.enumLabelModuleObserverType.enumLabelModuleObserverType_InitString));
   							}
						}
						// A null name leaves the edit field with no observed variable until a new
						// name arrives.
						if (oValue == null)
						{
							m_strCurrentEditVariable = null;
						}
						break;

					// DIALOGBUTTON1 updates are observed but change nothing on the form.
					case (int)METHODGUI.GUI_DIALOGBUTTON1_ENUM:
						break;

                    case (int)METHODGUI.GUI_EDITVAR_VALUE:

						// Focus is captured before any control changes, so focus returns to the OK
						// button only if no input control held it.
						bool focusOnButton = !textEdit.Focused && !comboBoxEdit.Focused && !listBoxChoices.Focused;

						// Attribute updates come from the value observer; the -1 case comes from
						// the label observer.
						if ((int)UpdateEvent.AttributeObservation != -1)
						{
							if (UpdateEvent.AttributeObservation == SDKTYPELIBLib.enumSDKStdAttributeObserver.enumSDKStdAttributeObserver_Value)
							{
                                // The last value is stored even while the user is editing, so
                                // validation and conversion always use the newest type.
                                this.m_objLastUpdate = oValue;
								// Skipped while editing, so the user's typed text isn't replaced.
								if (!m_editStarted)
								{			
									// Infinite floats and doubles appear as the fixed strings
									// "IEEE: +INFINITE" and "IEEE: -INFINITE", which validateText
									// and okDialog turn back into infinities. All other values,
									// NaN included, go through Convert.ToString.
									if (oValue is System.Single)
									{
										if (System.Single.IsNegativeInfinity((float) oValue) == true)
										{
											textEdit.Text = "IEEE: -INFINITE";
                                            _lastTextBoxUpdate = "IEEE: -INFINITE";
										}
										else
										{
											if (System.Single.IsPositiveInfinity((float)oValue) == true)
											{
												textEdit.Text = "IEEE: +INFINITE";
                                                _lastTextBoxUpdate = "IEEE: +INFINITE";
											}
											else
											{
												_lastTextBoxUpdate = Convert.ToString(oValue);
                                                textEdit.Text = _lastTextBoxUpdate;
											}
										}
									}
									else
									{
										if (oValue is System.Double)
										{
											if (System.Double.IsNegativeInfinity((double) oValue) == true)
											{
												textEdit.Text = "IEEE: -INFINITE";
                                                _lastTextBoxUpdate = "IEEE: -INFINITE";
											}
											else
											{
												if (System.Double.IsPositiveInfinity((double) oValue) == true)
												{
													textEdit.Text = "IEEE: +INFINITE";
                                                    _lastTextBoxUpdate = "IEEE: +INFINITE";
												}
												else
												{
													_lastTextBoxUpdate = Convert.ToString(oValue);
                                                    textEdit.Text = _lastTextBoxUpdate;
												}
											}
										}
										else
										{
											_lastTextBoxUpdate = Convert.ToString(oValue);
                                            textEdit.Text = _lastTextBoxUpdate;
										}
									}
									// Keeps the combo in step with the new value, but not while
									// its list is dropped down.
									if (comboBoxEdit.Visible && _htComboBoxItems.Contains(_lastTextBoxUpdate))
									{
										if (!comboBoxEdit.DroppedDown && comboBoxEdit.SelectedItem != _htComboBoxItems[_lastTextBoxUpdate])
										{
											comboBoxEdit.SelectedItem = _htComboBoxItems[_lastTextBoxUpdate];
										}
									}
								}
							}
						}
						else
						{
							if (UpdateEvent.LabelObservation == CWGenericSDKModule.enumLabelModuleObserverType.enumLabelModuleObserverType_Description)
							{
								labelEdit.Text = Convert.ToString(oValue);
							}
							else
							{
								if (UpdateEvent.LabelObservation == CWGenericSDKModule.enumLabelModuleObserverType.enumLabelModuleObserverType_InitString)
								{
									// A non-empty init string turns the edit field into a combo
									// list laid over the text box. An empty or missing init string
									// hides the combo, so the text box is used instead.
									if ((oValue != null) && (Convert.ToString(oValue).Length > 0))
									{
										_htComboBoxItems = null;
										ArrayList alComboBoxItemsOrder = new ArrayList();
										// ParseInitString fills the map and the display order.
										// Items are added in that order, and the current value is
										// preselected when it is a key in the map.
										_BO.ParseInitString((string)oValue, out _htComboBoxItems, ref alComboBoxItemsOrder);
										comboBoxEdit.Items.Clear();
										foreach (string strOrder in alComboBoxItemsOrder)
										{
											comboBoxEdit.Items.Add(_htComboBoxItems[strOrder]);
										}
										if (_htComboBoxItems.Contains(_lastTextBoxUpdate) == true)
										{
											comboBoxEdit.SelectedItem = _htComboBoxItems[_lastTextBoxUpdate];
										}
										comboBoxEdit.Visible = true;
										comboBoxEdit.BringToFront();
									}
									else
									{
										comboBoxEdit.Visible = false;
									}
								}
							}
						}
						if (focusOnButton)
						{
							this.buttonMethod.Focus();
						}	
						break;
					default:
						break;
				}
			}

            return true;
		}

        /// <summary>
        /// Each bit shows or hides its controls independently. Clearing the edit bit also hides the
        /// combo, but setting it never shows the combo; only a non-empty init string does that.
        /// </summary>
        private void EnableDisableControls(int iNewValue)
        {
            // Reset so that a value from before the layout change doesn't preselect a combo item.
            _lastTextBoxUpdate = "";
            
            if ((iNewValue & _ciChoiceVisible) > 0)
            {
                this.listBoxChoices.Visible = true;
            }
            else
            {
                this.listBoxChoices.Visible = false;
            }

            if ((iNewValue & _ciPromptVisible) > 0)
            {
                this.labelPromptMessage.Visible = true;
            }
            else
            {
                this.labelPromptMessage.Visible = false;
            }

            if ((iNewValue & _ciIconVisible) > 0)
            {
                this.pictureBoxIcon.Visible = true;
            }
            else
            {
                this.pictureBoxIcon.Visible = false;
            }
            
            if ((iNewValue & _ciEditVisible) > 0)
            {
                this.labelEdit.Visible = true;
                this.textEdit.Visible = true;
                this.pictureBoxEditStatus.Visible = true;
            }
            else
            {
                this.labelEdit.Visible = false;
                this.textEdit.Visible = false;
                this.comboBoxEdit.Visible = false;
                this.pictureBoxEditStatus.Visible = false;
            }

            if ((iNewValue & _ciButtonVisible) > 0)
            {
                this.buttonMethod.Visible = true;
            }
            else
            {
                this.buttonMethod.Visible = false;
            }
        }

        /// <summary>
        /// Loads the named embedded resource from this assembly into the picture box. The previous
        /// image is disposed only after it has been replaced, so the control never shows a disposed
        /// image.
        /// </summary>
        private void SetIcon(System.Windows.Forms.PictureBox pictureBox, string strEmbeddedResource)
        {
                        //Display the correct Icon
            Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
            System.IO.Stream s = a.GetManifestResourceStream(strEmbeddedResource);
            Image imgOld = pictureBox.Image;
            pictureBox.Image = Image.FromStream(s);
            if (imgOld != null)
            {
                imgOld.Dispose();
            }
        }

        /// <summary>
        /// The OK button commits the dialog, just as Enter does.
        /// </summary>
        private void buttonMethod_Click(object sender, System.EventArgs e)
        {
            okDialog();
        }

        #region Class_EditMethods
        /// <summary>
        /// Text is valid when Convert.ChangeType can turn it into the runtime type of the last
        /// received value; for an Int32, "12" passes and "12.5" fails. For Single and Double, the
        /// two IEEE infinity strings also pass. Before any value arrives, m_objLastUpdate is null,
        /// GetType then throws inside the try, and the text counts as invalid.
        /// </summary>
        private bool validateText(object objValue)
		{
			bool valid = true;
			try
			{
                System.Convert.ChangeType(objValue, m_objLastUpdate.GetType());
			}
			catch
			{
				valid = false;
			}
            if ((m_objLastUpdate is System.Single | m_objLastUpdate is System.Double) && ((string.Compare((string)objValue, "IEEE: +INFINITE") == 0) | (string.Compare((string)objValue, "IEEE: -INFINITE") == 0)))
			{
				valid = true;
			}
			return valid;
		}

		/// <summary>
		/// Any key marks editing as started. Enter commits and Escape aborts; the text box and the
		/// choice list share this handler.
		/// </summary>
		private void control_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			m_editStarted = true;
			if (e.KeyCode == System.Windows.Forms.Keys.Enter)
			{
				okDialog();
			}
			else
			{
				if (e.KeyCode == System.Windows.Forms.Keys.Escape)
				{
					abortDialog();
				}
			}
		}

		/// <summary>
		/// Sends the dialog's answers in a fixed order: first the edit value if the edit field is
		/// shown, then the choice result if the list is shown, and always the button-pressed flag
		/// last.
		/// </summary>
		private void okDialog()
		{
			m_editStarted = false;
            _SDKManager.GetObjectID(SDKTYPELIBLib.enumSDKAccessType.enumSDKAccessType_Online, _cstrMethodGUI_MainMenu);
            _SDKManager.GetObjectID(SDKTYPELIBLib.enumSDKAccessType.enumSDKAccessType_Online, _cstrMethodGUI_DialogButton1_Enum);

			// The edit value is sent only while the text box is shown. When the combo is also
			// visible, the combo supplies the value instead of the text.
			if (textEdit.Visible == true)
			{
				object oValue = null;
				// The selected display item is looked up in the map to recover its raw key. If
				// nothing matches, oValue stays null and no edit value is sent. The combo is
				// hidden afterwards either way.
				if (comboBoxEdit.Visible == true)
				{
					string strItemText = Convert.ToString(comboBoxEdit.SelectedItem);
					foreach (DictionaryEntry deItem in _htComboBoxItems)
					{
						if (Convert.ToString(deItem.Value) == strItemText)
						{
							oValue = deItem.Key;
							break;
						}
					}
					comboBoxEdit.Visible = false;
				}
				else
				{
					oValue = textEdit.Text;
				}
				if (oValue != null)
				{
					string strValue = (string) oValue;
					// The infinity strings shown by ExecuteCall are turned back into real
					// infinities of the last value's type before conversion.
					if (m_objLastUpdate is System.Single)
					{
						if (string.Compare(strValue, "IEEE: +INFINITE") == 0)
						{
							oValue = System.Single.PositiveInfinity;
						}
						if (string.Compare(strValue, "IEEE: -INFINITE") == 0)
						{
							oValue = System.Single.NegativeInfinity;	
						}
					}
                    if (m_objLastUpdate is System.Double)
					{
						if (string.Compare(strValue, "IEEE: +INFINITE") == 0)
						{
                            oValue = System.Double.PositiveInfinity;	
						}
						if (string.Compare(strValue, "IEEE: -INFINITE") == 0)
						{
                            oValue = System.Double.NegativeInfinity;
						}
					}
                    // If conversion to the last value's type fails, no edit value is sent.
                    try
                    {
                        oValue = System.Convert.ChangeType(oValue, m_objLastUpdate.GetType());
                    }
                    catch
                    {
                        oValue = null;
                    }
                    if (oValue != null)
                    {
                        _BO.ExecuteValue(m_enCurrentAccessType, _cstrMethodGUI_MainMenu, m_strCurrentEditVariable, oValue);
                    }
				} // if (oValue != null)
			} // if (textEdit.Visible == true)
			// The list position is sent 1-based: the third entry (index 2) sends 3, and with
			// nothing selected, index -1 sends 0. The list then returns to its first entry.
			if (this.listBoxChoices.Visible == true)
			{
                _BO.ExecuteValue(m_enCurrentAccessType, _cstrMethodGUI_MainMenu, 
                        _cstrMethodGUI_ChoicesResult, (this.listBoxChoices.SelectedIndex + 1));
                this.listBoxChoices.SelectedIndex = 0;
			}
            // The button-pressed flag is always written online, whatever m_enCurrentAccessType
            // holds.
            _BO.ExecuteValue(SDKTYPELIBLib.enumSDKAccessType.enumSDKAccessType_Online, 
                _cstrMethodGUI_MainMenu, _cstrMethodGUI_DialogButton1_Enum, _ciButtonPressed);
		}

        /// <summary>
        /// Writes the pressed flag to the abort variable, always online, and restores the controls
        /// that okDialog or validation may have changed.
        /// </summary>
        private void abortDialog()
        {
            m_editStarted = false;
            _BO.ExecuteValue(SDKTYPELIBLib.enumSDKAccessType.enumSDKAccessType_Online, 
                _cstrMethodGUI_MainMenu, _cstrMethodGUI_ButtonBarAbort_Enum, _ciButtonPressed);
            comboBoxEdit.Visible = false;
            buttonMethod.Enabled = true;
        }


		private void buttonAbort_Click(object sender, System.EventArgs e)
		{
			abortDialog();
		}

		/// <summary>
		/// Alt+F4 is reported as handled without reaching the base class, so that key combination
		/// doesn't close the form; every other key gets the default handling.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			bool retval = true;
			if (keyData != (Keys.Alt | Keys.F4))
			{
				retval = base.ProcessDialogKey(keyData);
			}
			return retval;
		}

		/// <summary>
		/// Opening the list counts as editing, so incoming values don't reset the selection while
		/// the list is open.
		/// </summary>
		private void comboBoxEdit_DropDown(object sender, System.EventArgs e)
		{
			m_editStarted = true;
		}

		/// <summary>
		/// This also fires when code sets SelectedItem in ExecuteCall, which marks editing as
		/// started as well.
		/// </summary>
		private void comboBoxEdit_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			m_editStarted = true;
		}

		/// <summary>
		/// Runs for typed text and for text set from incoming values alike. When only the text box
		/// is in use and its text doesn't convert, the out-of-range icon appears and the OK button
		/// is disabled; otherwise the icon is cleared and the button is enabled. While the combo is
		/// shown, the validation result has no effect.
		/// </summary>
		private void textEdit_TextChanged(object sender, System.EventArgs e)
		{
			if (!(validateText(textEdit.Text)) && textEdit.Visible==  true && comboBoxEdit.Visible==false)
			{
                SetIcon(this.pictureBoxEditStatus, _cstrIconOutOfRange);
				this.buttonMethod.Enabled = false;
			}
			else
			{
				this.pictureBoxEditStatus.Image = null;
				this.buttonMethod.Enabled = true;
			}
		}
        #endregion //methods

        #endregion

        #region Windows_Form_Code

        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.panelHeader = new System.Windows.Forms.Panel();
            this.labelStatus = new System.Windows.Forms.Label();
            this.labelMethod = new System.Windows.Forms.Label();
            this.labelPromptMessage = new System.Windows.Forms.Label();
            this.textEdit = new System.Windows.Forms.TextBox();
            this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
            this.buttonMethod = new System.Windows.Forms.Button();
            this.buttonAbort = new System.Windows.Forms.Button();
            this.panelButtonBar = new System.Windows.Forms.Panel();
            this.panelMain = new System.Windows.Forms.Panel();
            this.comboBoxEdit = new System.Windows.Forms.ComboBox();
            this.pictureBoxEditStatus = new System.Windows.Forms.PictureBox();
            this.listBoxChoices = new System.Windows.Forms.ListBox();
            this.labelEdit = new System.Windows.Forms.Label();
            this.panelHeader.SuspendLayout();
            this.panelButtonBar.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelHeader.Controls.Add(this.labelStatus);
            this.panelHeader.Controls.Add(this.labelMethod);
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(560, 40);
            this.panelHeader.TabIndex = 0;
            // 
            // labelStatus
            // 
            this.labelStatus.Location = new System.Drawing.Point(384, 8);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(160, 24);
            this.labelStatus.TabIndex = 0;
            this.labelStatus.Text = "label2";
            // 
            // labelMethod
            // 
            this.labelMethod.Location = new System.Drawing.Point(16, 8);
            this.labelMethod.Name = "labelMethod";
            this.labelMethod.Size = new System.Drawing.Size(360, 24);
            this.labelMethod.TabIndex = 0;
            this.labelMethod.Text = "label1";
            // 
            // labelPromptMessage
            // 
            this.labelPromptMessage.Location = new System.Drawing.Point(96, 16);
            this.labelPromptMessage.Name = "labelPromptMessage";
            this.labelPromptMessage.Size = new System.Drawing.Size(448, 88);
            this.labelPromptMessage.TabIndex = 0;
            this.labelPromptMessage.Text = "labelPromptMessage";
            // 
            // textEdit
            // 
            this.textEdit.Location = new System.Drawing.Point(8, 152);
            this.textEdit.Name = "textEdit";
            this.textEdit.Size = new System.Drawing.Size(512, 20);
            this.textEdit.TabIndex = 1;
            this.textEdit.Text = "textBox1";
            this.textEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.control_KeyDown);
            this.textEdit.TextChanged += new System.EventHandler(this.textEdit_TextChanged);
            // 
            // pictureBoxIcon
            // 
            this.pictureBoxIcon.Location = new System.Drawing.Point(16, 16);
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.Size = new System.Drawing.Size(64, 56);
            this.pictureBoxIcon.TabIndex = 0;
            this.pictureBoxIcon.TabStop = false;
            // 
            // buttonMethod
            // 
            this.buttonMethod.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonMethod.Location = new System.Drawing.Point(416, 200);
            this.buttonMethod.Name = "buttonMethod";
            this.buttonMethod.Size = new System.Drawing.Size(136, 23);
            this.buttonMethod.TabIndex = 2;
            this.buttonMethod.Text = "Ok";
            this.buttonMethod.Click += new System.EventHandler(this.buttonMethod_Click);
            // 
            // buttonAbort
            // 
            this.buttonAbort.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.buttonAbort.Location = new System.Drawing.Point(416, 8);
            this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.Size = new System.Drawing.Size(136, 23);
            this.buttonAbort.TabIndex = 0;
            this.buttonAbort.Text = "Abort";
            this.buttonAbort.Click += new System.EventHandler(this.buttonAbort_Click);
            // 
            // panelButtonBar
            // 
            this.panelButtonBar.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelButtonBar.Controls.Add(this.buttonAbort);
            this.panelButtonBar.Location = new System.Drawing.Point(0, 280);
            this.panelButtonBar.Name = "panelButtonBar";
            this.panelButtonBar.Size = new System.Drawing.Size(560, 40);
            this.panelButtonBar.TabIndex = 0;
            // 
            // panelMain
            // 
            this.panelMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelMain.Controls.Add(this.comboBoxEdit);
            this.panelMain.Controls.Add(this.pictureBoxEditStatus);
            this.panelMain.Controls.Add(this.listBoxChoices);
            this.panelMain.Controls.Add(this.labelEdit);
            this.panelMain.Controls.Add(this.buttonMethod);
            this.panelMain.Controls.Add(this.textEdit);
            this.panelMain.Controls.Add(this.labelPromptMessage);
            this.panelMain.Controls.Add(this.pictureBoxIcon);
            this.panelMain.Location = new System.Drawing.Point(0, 40);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(560, 240);
            this.panelMain.TabIndex = 0;
            // 
            // comboBoxEdit
            // 
            this.comboBoxEdit.Location = new System.Drawing.Point(8, 152);
            this.comboBoxEdit.Name = "comboBoxEdit";
            this.comboBoxEdit.Size = new System.Drawing.Size(544, 21);
            this.comboBoxEdit.TabIndex = 5;
            this.comboBoxEdit.DropDown += new System.EventHandler(this.comboBoxEdit_DropDown);
            this.comboBoxEdit.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit_SelectedIndexChanged);
            // 
            // pictureBoxEditStatus
            // 
            this.pictureBoxEditStatus.Location = new System.Drawing.Point(528, 152);
            this.pictureBoxEditStatus.Name = "pictureBoxEditStatus";
            this.pictureBoxEditStatus.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxEditStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxEditStatus.TabIndex = 0;
            this.pictureBoxEditStatus.TabStop = false;
            // 
            // listBoxChoices
            // 
            this.listBoxChoices.HorizontalScrollbar = true;
            this.listBoxChoices.Location = new System.Drawing.Point(8, 112);
            this.listBoxChoices.Name = "listBoxChoices";
            this.listBoxChoices.Size = new System.Drawing.Size(392, 108);
            this.listBoxChoices.TabIndex = 0;
            this.listBoxChoices.KeyDown += new System.Windows.Forms.KeyEventHandler(this.control_KeyDown);
            // 
            // labelEdit
            // 
            this.labelEdit.Location = new System.Drawing.Point(16, 136);
            this.labelEdit.Name = "labelEdit";
            this.labelEdit.Size = new System.Drawing.Size(536, 16);
            this.labelEdit.TabIndex = 4;
            this.labelEdit.Text = "label1";
            // 
            // MethodGUI
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(560, 317);
            this.ControlBox = false;
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelButtonBar);
            this.Controls.Add(this.panelHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MethodGUI";
            this.Text = "<DTMTag missing!>";
            this.TopMost = true;
            this.panelHeader.ResumeLayout(false);
            this.panelButtonBar.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
        #endregion //Windows Forms-Code
	}
}
