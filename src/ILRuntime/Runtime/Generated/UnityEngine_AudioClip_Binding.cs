/*
 * Lets interpreted code read an AudioClip's length in seconds without reflective invocation.
 * Register looks up the parameterless get_length accessor on AudioClip and registers get_length_0
 * as its redirection, and that handler replaces the clip on the interpreter stack with the float
 * length.
 */
using System;
using System.Reflection;

namespace ILRuntime.Runtime.Generated
{
    unsafe partial class UnityEngine_AudioClip_Binding
    {
        public UnityEngine_AudioClip_Binding()
        {
        }

        public static unsafe void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // DeclaredOnly finds get_length only because length is declared on AudioClip itself,
            // and the empty Type array selects the getter.
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type type = typeof(global::UnityEngine.AudioClip);
            Type[] param;
            param = new Type[0];
            method = type.GetMethod("get_length", flag, null, param, null);
            app.RegisterCLRMethodRedirection(method, get_length_0);
        }

        /// <summary>
        /// The AudioClip instance at esp-1 is read and freed, then its slot receives length.
        /// </summary>
        static unsafe ILRuntime.Runtime.Stack.StackObject* get_length_0(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, System.Collections.Generic.IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            ILRuntime.Runtime.Stack.StackObject* __ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            // A null clip here makes the length read below throw NullReferenceException.
            global::UnityEngine.AudioClip instance_of_this_method = (global::UnityEngine.AudioClip)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(global::UnityEngine.AudioClip), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            float result_of_this_method = instance_of_this_method.length;
            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
    }
}
