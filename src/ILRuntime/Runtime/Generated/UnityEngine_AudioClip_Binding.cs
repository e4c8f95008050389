using System;
using System.Reflection;

namespace ILRuntime.Runtime.Generated
{
    unsafe partial class UnityEngine_AudioClip_Binding
    {
        public UnityEngine_AudioClip_Binding()
        {
        }

        /// <summary>
        /// Redirects AudioClip.length via its get_length accessor. The handler is defined alongside
        /// this partial class.
        /// </summary>
        public static unsafe void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type type = typeof(global::UnityEngine.AudioClip);
            Type[] param;
            param = new Type[0];
            method = type.GetMethod("get_length", flag, null, param, null);
            app.RegisterCLRMethodRedirection(method, get_length_0);
        }
    }
}
