// Stand-in for the SDK module framework (CWGenericSDKModule), which can't be had here: the members
// the module and its host call. Observers added to the component manager watch the variables of
// the stand-in host (SDKTYPELIBLib.HostSDKManager).
using System;
using System.Collections.Generic;
using SDKTYPELIBLib;

namespace CWGenericSDKModule
{
    public enum enumLabelModuleObserverType
    {
        enumLabelModuleObserverType_Description,
        enumLabelModuleObserverType_InitString,
    }

    public interface IXPObserverCallback
    {
        void OnUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue);
    }

    public interface IXPLabelModuleObserverCallback
    {
        void OnUpdate(int iVariable, enumLabelModuleObserverType enObserver, object newValue);
    }

    public interface IXPComponentManager
    {
        void AddComponent(string strName, CWObserver component);
        void RemoveComponent(string strName);
    }

    /// <summary>
    /// An observer of one host variable: it reports while it is in a component manager.
    /// </summary>
    public abstract class CWObserver
    {
        private readonly string _strVariable;
        protected readonly int _iID;
        private HostSDKManager _host;

        protected CWObserver(string strVariable, int iID)
        {
            _strVariable = strVariable;
            _iID = iID;
        }

        internal void Start(ISDKManager manager)
        {
            _host = (HostSDKManager)manager;
            _host.Observe(_strVariable, OnChanged);
        }

        internal void Stop()
        {
            _host.Unobserve(_strVariable, OnChanged);
        }

        protected abstract void OnChanged(string strMember, object objValue);
    }

    public class CWSingleObserver : CWObserver
    {
        private readonly IXPObserverCallback _callback;
        private readonly enumSDKStdAttributeObserver[] _attributes;

        public CWSingleObserver(enumSDKAccessType enAccessType, string strVariable, IXPObserverCallback callback, int iID, params enumSDKStdAttributeObserver[] attributes)
            : base(strVariable, iID)
        {
            _callback = callback;
            _attributes = attributes;
        }

        protected override void OnChanged(string strMember, object objValue)
        {
            if (strMember == "Value")
            {
                foreach (enumSDKStdAttributeObserver attribute in _attributes)
                {
                    _callback.OnUpdate(_iID, attribute, attribute == enumSDKStdAttributeObserver.enumSDKStdAttributeObserver_Type ? objValue.GetType() : objValue);
                }
            }
        }
    }

    public class CWLabelModuleObserver : CWObserver
    {
        private readonly IXPLabelModuleObserverCallback _callback;
        private readonly enumLabelModuleObserverType[] _labels;

        public CWLabelModuleObserver(enumSDKAccessType enAccessType, string strLabelModule, string strVariable, IXPLabelModuleObserverCallback callback, int iID, params enumLabelModuleObserverType[] labels)
            : base(strVariable, iID)
        {
            _callback = callback;
            _labels = labels;
        }

        protected override void OnChanged(string strMember, object objValue)
        {
            if (strMember != "Value")
            {
                enumLabelModuleObserverType label = strMember == "Description"
                    ? enumLabelModuleObserverType.enumLabelModuleObserverType_Description
                    : enumLabelModuleObserverType.enumLabelModuleObserverType_InitString;
                if (Array.IndexOf(_labels, label) >= 0)
                {
                    _callback.OnUpdate(_iID, label, objValue);
                }
            }
        }
    }

    internal class CWComponentManager : IXPComponentManager
    {
        private readonly ISDKManager _manager;
        internal readonly Dictionary<string, CWObserver> Components = new Dictionary<string, CWObserver>();

        public CWComponentManager(ISDKManager manager)
        {
            _manager = manager;
        }

        public void AddComponent(string strName, CWObserver component)
        {
            RemoveComponent(strName);
            Components.Add(strName, component);
            component.Start(_manager);
        }

        public void RemoveComponent(string strName)
        {
            CWObserver component;
            if (Components.TryGetValue(strName, out component))
            {
                Components.Remove(strName);
                component.Stop();
            }
        }
    }

    /// <summary>
    /// Base of a module: the host calls Initialize and Release.
    /// </summary>
    public abstract class CWBaseSDKControl
    {
        private CWComponentManager _componentManager;

        protected CWBaseSDKControl(bool bFlag)
        {
        }

        public ISDKManager SDKManager { get; private set; }

        public IXPComponentManager ComponentManager
        {
            get { return _componentManager; }
        }

        public void Initialize(ISDKManager manager)
        {
            SDKManager = manager;
            _componentManager = new CWComponentManager(manager);
            OnInitialized();
        }

        public void Release()
        {
            OnRelease();
            foreach (string strName in new List<string>(_componentManager.Components.Keys))
            {
                _componentManager.RemoveComponent(strName);
            }
        }

        protected virtual void OnInitialized()
        {
        }

        protected virtual void OnRelease()
        {
        }

        public void WriteValue(enumSDKAccessType enAccessType, string strMenu, string strParameter, object objValue)
        {
            ((HostSDKManager)SDKManager).Write(enAccessType, strParameter, objValue);
        }
    }
}
