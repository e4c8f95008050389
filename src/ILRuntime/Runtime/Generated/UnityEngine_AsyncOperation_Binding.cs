/*
 * Exposes three read-only AsyncOperation properties, isDone, progress and allowSceneActivation, to
 * interpreted code through direct-call handlers. Register finds each getter by its accessor name
 * with an empty parameter list and registers the matching handler with the AppDomain. Each handler
 * has the same shape: it takes the single instance argument off the interpreter stack, frees it,
 * reads the property and pushes the value into that same slot, so a getter call leaves the stack
 * depth unchanged. Request types such as AssetBundleCreateRequest derive from AsyncOperation, so
 * these handlers also serve isDone and progress reads on those requests.
 */
using System;
using System.Reflection;

namespace ILRuntime.Runtime.Generated
{
    unsafe partial class UnityEngine_AsyncOperation_Binding
    {
        public UnityEngine_AsyncOperation_Binding()
        {
        }

        public static unsafe void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // With DeclaredOnly, each getter must be declared on AsyncOperation itself, and that
            // holds for all three getters looked up here.
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type type = typeof(global::UnityEngine.AsyncOperation);
            Type[] param;
            param = new Type[0];
            // get_isDone is the accessor name generated for the isDone property; GetMethod must be
            // given that name, not the property name.
            method = type.GetMethod("get_isDone", flag, null, param, null);
            app.RegisterCLRMethodRedirection(method, get_isDone_0);
            param = new Type[0];
            method = type.GetMethod("get_progress", flag, null, param, null);
            app.RegisterCLRMethodRedirection(method, get_progress_1);
            param = new Type[0];
            // Only the getter is registered, so setting allowSceneActivation from interpreted code
            // is not redirected by this binding.
            method = type.GetMethod("get_allowSceneActivation", flag, null, param, null);
            app.RegisterCLRMethodRedirection(method, get_allowSceneActivation_2);
        }

        /// <summary>
        /// The AsyncOperation instance at esp-1 is read and freed, then its slot receives isDone.
        /// </summary>
        static unsafe ILRuntime.Runtime.Stack.StackObject* get_isDone_0(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, System.Collections.Generic.IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            ILRuntime.Runtime.Stack.StackObject* __ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            // A null instance here makes the isDone read below throw NullReferenceException.
            global::UnityEngine.AsyncOperation instance_of_this_method = (global::UnityEngine.AsyncOperation)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(global::UnityEngine.AsyncOperation), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // isDone becomes true once Unity finishes the operation, and each polling read from
            // interpreted code goes through this handler.
            bool result_of_this_method = instance_of_this_method.isDone;
            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// The AsyncOperation instance at esp-1 is read and freed, then its slot receives progress.
        /// </summary>
        static unsafe ILRuntime.Runtime.Stack.StackObject* get_progress_1(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, System.Collections.Generic.IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            ILRuntime.Runtime.Stack.StackObject* __ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            global::UnityEngine.AsyncOperation instance_of_this_method = (global::UnityEngine.AsyncOperation)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(global::UnityEngine.AsyncOperation), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // progress is a float that Unity reports in the range 0 to 1.
            float result_of_this_method = instance_of_this_method.progress;
            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// The AsyncOperation instance at esp-1 is read and freed, then its slot receives allowSceneActivation.
        /// </summary>
        static unsafe ILRuntime.Runtime.Stack.StackObject* get_allowSceneActivation_2(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, System.Collections.Generic.IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            ILRuntime.Runtime.Stack.StackObject* __ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            global::UnityEngine.AsyncOperation instance_of_this_method = (global::UnityEngine.AsyncOperation)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(global::UnityEngine.AsyncOperation), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            bool result_of_this_method = instance_of_this_method.allowSceneActivation;
            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
    }
}
