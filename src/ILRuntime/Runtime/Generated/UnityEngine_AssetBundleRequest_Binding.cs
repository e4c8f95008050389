/*
 * Lets interpreted code read AssetBundleRequest.asset through a direct call instead of reflective
 * invocation. Register resolves the parameterless getter and registers get_asset_0 for it. The
 * handler takes the request off the interpreter stack, frees that slot, reads asset and writes the
 * loaded object back into the same slot.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ILRuntime.Runtime.Generated
{
    unsafe class UnityEngine_AssetBundleRequest_Binding
    {
        public UnityEngine_AssetBundleRequest_Binding()
        {
        }

        public static unsafe void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type type = typeof(global::UnityEngine.AssetBundleRequest);
            Type[] param;
            param = new Type[0];
            // The empty parameter array picks the parameterless accessor, which is found by its
            // accessor name get_asset rather than by the property name.
            method = type.GetMethod("get_asset", flag, null, param, null);
            app.RegisterCLRMethodRedirection(method, get_asset_0);
        }

        static unsafe ILRuntime.Runtime.Stack.StackObject* get_asset_0(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            ILRuntime.Runtime.Stack.StackObject* __ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            // A null request reaching here makes the property read below throw
            // NullReferenceException.
            global::UnityEngine.AssetBundleRequest instance_of_this_method = (global::UnityEngine.AssetBundleRequest)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(global::UnityEngine.AssetBundleRequest), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.asset;
            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
    }
}
