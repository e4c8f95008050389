/*
 * Lets interpreted code read AssetBundleCreateRequest.assetBundle through a direct call instead of
 * reflective invocation: Register looks up the property getter and registers get_assetBundle_0 for
 * it with the AppDomain. When the interpreter reaches that call, the handler takes the request
 * object off the interpreter stack, reads the property and writes the bundle back into the same
 * slot.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ILRuntime.Runtime.Generated
{
    unsafe class UnityEngine_AssetBundleCreateRequest_Binding
    {
        public UnityEngine_AssetBundleCreateRequest_Binding()
        {
        }

        public static unsafe void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // DeclaredOnly limits the lookup to members declared on AssetBundleCreateRequest
            // itself, so inherited AsyncOperation getters are not matched here.
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type type = typeof(global::UnityEngine.AssetBundleCreateRequest);
            Type[] param;
            param = new Type[0];
            method = type.GetMethod("get_assetBundle", flag, null, param, null);
            app.RegisterCLRMethodRedirection(method, get_assetBundle_0);
        }

        static unsafe ILRuntime.Runtime.Stack.StackObject* get_assetBundle_0(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            // A getter's only argument is the instance, so __ret and the instance slot are both
            // esp-1: the bundle overwrites the consumed request, and the stack depth stays the
            // same.
            ILRuntime.Runtime.Stack.StackObject* __ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            global::UnityEngine.AssetBundleCreateRequest instance_of_this_method = (global::UnityEngine.AssetBundleCreateRequest)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(global::UnityEngine.AssetBundleCreateRequest), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.assetBundle;
            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
    }
}
