using System;
using System.IO;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Generated;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace UnityGameMain
{
    /// <summary>
    /// The hot-update start: loads the hot-update assembly into an ILRuntime AppDomain, registers every
    /// [ILAdapter] adaptor of this assembly, and the CLR bindings.
    /// </summary>
    public class Hotfix
    {
        public static Hotfix Instance { get; private set; }

        private Hotfix(AppDomain appDomain)
        {
            AppDomain = appDomain;
        }

        public AppDomain AppDomain { get; }

        public static Hotfix Start(byte[] assemblyBytes)
        {
            AppDomain appDomain = new AppDomain();
            appDomain.LoadAssembly(new MemoryStream(assemblyBytes));
            foreach (Type type in typeof(Hotfix).Assembly.GetTypes())
            {
                if (type.IsDefined(typeof(ILAdapterAttribute), false))
                {
                    appDomain.RegisterCrossBindingAdaptor((CrossBindingAdaptor)Activator.CreateInstance(type));
                }
            }
            CLRBindings.Initialize(appDomain);
            Instance = new Hotfix(appDomain);
            return Instance;
        }
    }
}
