/*
 * Lets interpreted script classes implement the host's ILogHelper interface. ILRuntime asks this
 * adaptor for the host type and the wrapper type, then calls CreateCLRInstance to wrap each script
 * instance. Host code calls Log on the wrapper, which forwards the call to the script's own Log
 * method through the app domain.
 */
using GameFramework;
using GameFramework.GameFrameworkLog;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using System;

namespace UnityGameMain
{
    [ILAdapter]
    public class ILogHelperClassInheritanceAdaptor : CrossBindingAdaptor
    {
        public override Type BaseCLRType {
            get {
                return typeof(ILogHelper);
            }
        }

        public override Type AdaptorType {
            get {
                return typeof(ILogHelperAdaptor);
            }
        }

        public override object CreateCLRInstance(ILRuntime.Runtime.Enviorment.AppDomain appdomain, ILTypeInstance instance)
        {
            return new ILogHelperAdaptor(appdomain, instance);
        }

        /// <summary>
        /// Wrapper that host code sees as an ILogHelper. It holds the app domain and the script
        /// instance that every forwarded call needs.
        /// </summary>
        public class ILogHelperAdaptor : ILogHelper, CrossBindingAdaptorType
        {
            ILTypeInstance instance;
            ILRuntime.Runtime.Enviorment.AppDomain appDomain;

            public ILogHelperAdaptor()
            {
            }

            public ILogHelperAdaptor(ILRuntime.Runtime.Enviorment.AppDomain appDomain, ILTypeInstance instance)
            {
                this.appDomain = appDomain;
                this.instance = instance;
            }

            public ILTypeInstance ILInstance
            { get { return instance; } }

            readonly object[] param0 = new object[0];
            readonly object[] param1 = new object[1];
            readonly object[] param2 = new object[2];

            IMethod mLog;

            public void Log(GameFrameworkLogLevel level, object message)
            {
                // The script method is resolved on the first call and cached, so later calls skip
                // the lookup.
                if (this.mLog == null)
                {
                    this.mLog = this.instance.Type.GetMethod("Log", 2, false);
                }
                // The same two-slot array is reused for every call, and its slots are overwritten
                // before each Invoke.
                param2[0] = level;
                param2[1] = message;
                this.appDomain.Invoke(this.mLog, instance, param2);
            }

            public override string ToString()
            {
                IMethod m = appDomain.ObjectType.GetMethod("ToString", 0, false);
                m = instance.Type.GetVirtualMethod(m);
                // If the script type overrides ToString, or no override is found, the wrapped
                // instance's ToString is used; otherwise the script type's full name is returned.
                if (m == null || m is ILMethod)
                {
                    return instance.ToString();
                }
                else
                    return instance.Type.FullName;
            }
        }
    }
}
