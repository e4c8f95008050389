using System;
using System.Reflection;

namespace ILRuntime.Runtime.Generated
{
    unsafe partial class UnityEngine_AsyncOperation_Binding
    {
        public UnityEngine_AsyncOperation_Binding()
        {
        }

        /// <summary>
        /// Redirects three AsyncOperation getters: isDone, progress and allowSceneActivation. Their
        /// handlers are defined alongside this partial class.
        /// </summary>
        public static unsafe void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type type = typeof(global::UnityEngine.AsyncOperation);
            Type[] param;
            param = new Type[0];
            // Each getter takes no arguments, so an empty parameter array selects it.
            method = type.GetMethod("get_isDone", flag, null, param, null);
            app.RegisterCLRMethodRedirection(method, get_isDone_0);
            param = new Type[0];
            method = type.GetMethod("get_progress", flag, null, param, null);
            app.RegisterCLRMethodRedirection(method, get_progress_1);
            param = new Type[0];
            method = type.GetMethod("get_allowSceneActivation", flag, null, param, null);
            app.RegisterCLRMethodRedirection(method, get_allowSceneActivation_2);
        }
    }
}
