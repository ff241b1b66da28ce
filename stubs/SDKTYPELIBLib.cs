// Stand-in for the host's SDK type library (the COM library SDKTYPELIBLib), which can't be had
// here: the members the module calls, and HostSDKManager, a small stand-in for the host's SDK
// manager that holds the host's variables and notifies their observers.
using System;
using System.Collections.Generic;

namespace SDKTYPELIBLib
{
    public enum enumSDKAccessType
    {
        enumSDKAccessType_Online,
        enumSDKAccessType_Offline,
    }

    public enum enumSDKStdAttributeObserver
    {
        enumSDKStdAttributeObserver_Value,
        enumSDKStdAttributeObserver_Type,
    }

    public interface ISDKManager
    {
        int GetObjectID(enumSDKAccessType enAccessType, string strName);
    }

    public interface ISDKUserInteraction
    {
        bool PrivateDialogEnabled();
    }

    /// <summary>
    /// Called with "Value", "Description" or "InitString" and the new value of that member.
    /// </summary>
    public delegate void HostVariableChanged(string strMember, object objValue);

    /// <summary>
    /// Stand-in for the host's SDK manager: one value, a description and an init string for each
    /// variable by name. A write stores the value, prints one line and notifies the observers.
    /// </summary>
    public class HostSDKManager : ISDKManager, ISDKUserInteraction
    {
        private class Variable
        {
            public int ID;
            // A variable's labels are empty until the host sets them.
            public Dictionary<string, object> Members = new Dictionary<string, object> { { "Description", "" }, { "InitString", "" } };
        }

        private readonly Dictionary<string, Variable> _variables = new Dictionary<string, Variable>();
        private readonly Dictionary<string, List<HostVariableChanged>> _observers = new Dictionary<string, List<HostVariableChanged>>();

        /// <summary>The host's private-dialog setting.</summary>
        public bool PrivateDialog { get; set; } = true;

        public bool PrivateDialogEnabled()
        {
            return PrivateDialog;
        }

        public int GetObjectID(enumSDKAccessType enAccessType, string strName)
        {
            lock (_variables)
            {
                Variable variable;
                return _variables.TryGetValue(strName, out variable) ? variable.ID : -1;
            }
        }

        public void Write(enumSDKAccessType enAccessType, string strName, object objValue)
        {
            lock (_variables)
            {
                Console.WriteLine("{0} {1} = {2} ({3})", enAccessType == enumSDKAccessType.enumSDKAccessType_Offline ? "Offline" : "Online", strName, objValue, objValue == null ? "null" : objValue.GetType().Name);
                Set(strName, "Value", objValue);
            }
        }

        public void SetDescription(string strName, string strText)
        {
            Set(strName, "Description", strText);
        }

        public void SetInitString(string strName, string strText)
        {
            Set(strName, "InitString", strText);
        }

        /// <summary>
        /// Reports the variable's current members at once, then each change, until Unobserve.
        /// </summary>
        public void Observe(string strName, HostVariableChanged observer)
        {
            lock (_variables)
            {
                List<HostVariableChanged> observers;
                if (!_observers.TryGetValue(strName, out observers))
                {
                    _observers[strName] = observers = new List<HostVariableChanged>();
                }
                observers.Add(observer);
                Variable variable;
                if (_variables.TryGetValue(strName, out variable))
                {
                    foreach (KeyValuePair<string, object> member in variable.Members)
                    {
                        observer(member.Key, member.Value);
                    }
                }
            }
        }

        public void Unobserve(string strName, HostVariableChanged observer)
        {
            lock (_variables)
            {
                _observers[strName].Remove(observer);
            }
        }

        private void Set(string strName, string strMember, object objValue)
        {
            lock (_variables)
            {
                Variable variable;
                if (!_variables.TryGetValue(strName, out variable))
                {
                    _variables[strName] = variable = new Variable { ID = _variables.Count };
                }
                variable.Members[strMember] = objValue;
                List<HostVariableChanged> observers;
                if (_observers.TryGetValue(strName, out observers))
                {
                    foreach (HostVariableChanged observer in observers.ToArray())
                    {
                        observer(strMember, objValue);
                    }
                }
            }
        }
    }
}
