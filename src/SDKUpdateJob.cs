/*
 * Wraps one observed value change so it can be queued on the job manager and run later by the
 * executor delegate given to the base class. A job holds the variable id, which observer kind
 * fired and the new value. One constructor serves standard attribute observers, the other serves
 * label observers.
 */
using ZenbeFen.JobManager;
using CWGenericSDKModule;
using SDKTYPELIBLib;  
    

namespace ZenbeFen.SDKModule.MethodGUI
{
    public class SDKUpdateJob : clsAsyncJob
    {
        #region Private member

        private object _objUpdateValue;
        private int _iVariable;
        private enumSDKStdAttributeObserver _enAttributeObservation;
        /// <summary>
        /// Left at its default by the attribute-observer constructor, since only the label
        /// constructor assigns it.
        /// </summary>
        private enumLabelModuleObserverType _enLabelObservation;
        #endregion


        #region properties
        public int Variable
        {
            get { return _iVariable; }
        }

        public enumSDKStdAttributeObserver AttributeObservation
        {
            get { return _enAttributeObservation; }
        }

        public enumLabelModuleObserverType LabelObservation
        {
            get { return _enLabelObservation; }
        }

        public object UpdateValue
        {
            get { return _objUpdateValue; }
        }
        #endregion

        /// <summary>
        /// Used by MethodGUIBO for observer updates and timer ticks; a timer tick passes the TIMER
        /// id as variable and 0 as value.
        /// </summary>
        public SDKUpdateJob(int iVariable, enumSDKStdAttributeObserver enObserver, object objUpdateValue, int newJobTypeID, string newJobTypeDescription, delAsyncJobExecute Executor)
        : base(newJobTypeID, newJobTypeDescription, Executor)
        {
            _iVariable = iVariable;
            _enAttributeObservation = enObserver;
            _objUpdateValue = objUpdateValue;
        }

        public SDKUpdateJob(int iVariable, enumLabelModuleObserverType enLabelObserver, object objUpdateValue, int newJobTypeID, string newJobTypeDescription, delAsyncJobExecute Executor)
            : base(newJobTypeID, newJobTypeDescription, Executor)
        {
            _iVariable = iVariable;
            // The cast runs unchecked, so label-observer jobs carry -1 as AttributeObservation
            // rather than one of the attribute kinds.
            unchecked
            {
                _enAttributeObservation = (enumSDKStdAttributeObserver)(-1);
            }
            _enLabelObservation = enLabelObserver;
            _objUpdateValue = objUpdateValue;
        }
    }
}
