/*
 * Gives interpreted code direct-call access to five AssetBundle members: the static
 * LoadFromFileAsync(string) and LoadFromMemoryAsync(byte[]), the two non-generic LoadAssetAsync
 * overloads and Unload(bool). Register resolves each CLR method by name and exact parameter types
 * and pairs it with a static handler, so the interpreter calls that handler instead of invoking
 * through reflection. Each handler reads its arguments from the top stack slot downward, frees
 * each slot after reading it, calls the Unity member and writes any result into the lowest
 * argument slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ILRuntime.Runtime.Generated
{
    unsafe partial class UnityEngine_AssetBundle_Binding
    {
        public UnityEngine_AssetBundle_Binding()
        {
        }

        public static unsafe void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type type = typeof(global::UnityEngine.AssetBundle);
            // Generic methods are excluded so that the one-string LoadAssetAsync lookup below
            // cannot also match a generic overload that takes the same single string parameter.
            MethodInfo[] args = type.GetMethods(flag).Where(t => !t.IsGenericMethod).ToArray();
            // Each param array names the wanted overload by its parameter types, in declaration
            // order.
            Type[] param = new Type[1]{typeof(string)};
            method = type.GetMethod("LoadFromFileAsync", flag, null, param, null);
            app.RegisterCLRMethodRedirection(method, LoadFromFileAsync_0);
            param = new Type[1]{typeof(byte[])};
            method = type.GetMethod("LoadFromMemoryAsync", flag, null, param, null);
            app.RegisterCLRMethodRedirection(method, LoadFromMemoryAsync_1);
            param = new Type[2]{typeof(string), typeof(System.Type)};
            method = type.GetMethod("LoadAssetAsync", flag, null, param, null);
            app.RegisterCLRMethodRedirection(method, LoadAssetAsync_2);
            param = new Type[1]{typeof(string)};
            // Single throws InvalidOperationException during registration if no non-generic
            // LoadAssetAsync takes exactly one string, or if several do.
            method = args.Where(t => t.Name.Equals("LoadAssetAsync") && global::ILRuntime.CLR.Utils.Extensions.CheckMethodParams(t, param)).Single();
            app.RegisterCLRMethodRedirection(method, LoadAssetAsync_3);
            param = new Type[1]{typeof(bool)};
            method = type.GetMethod("Unload", flag, null, param, null);
            app.RegisterCLRMethodRedirection(method, Unload_4);
        }

        static unsafe ILRuntime.Runtime.Stack.StackObject* LoadFromFileAsync_0(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            // A static method with one argument has no instance slot, so the path at esp-1 is also
            // the slot where the returned request is written.
            ILRuntime.Runtime.Stack.StackObject* __ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            // A null path is passed on to Unity unchanged, because this handler does no validation
            // of its own.
            string path = (string)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(string), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);
            // LoadFromFileAsync returns an AssetBundleCreateRequest, whose assetBundle interpreted
            // code reads through the handler registered in
            // UnityEngine_AssetBundleCreateRequest_Binding.
            var result_of_this_method = UnityEngine.AssetBundle.LoadFromFileAsync(path);
            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static unsafe ILRuntime.Runtime.Stack.StackObject* LoadFromMemoryAsync_1(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            ILRuntime.Runtime.Stack.StackObject* __ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            byte[] bytes = (byte[])ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(byte[]), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);
            var result_of_this_method = UnityEngine.AssetBundle.LoadFromMemoryAsync(bytes);
            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static unsafe ILRuntime.Runtime.Stack.StackObject* LoadAssetAsync_2(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            // Three slots are consumed: the instance at esp-3, name at esp-2 and type at esp-1.
            // With esp at slot 10, the arguments sit in slots 7, 8 and 9, and the request is
            // written to slot 7, so the stack shrinks by two.
            ILRuntime.Runtime.Stack.StackObject* __ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 3);
            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            // Arguments are read from the top slot downward, so the last parameter, type, is taken
            // first.
            System.Type type = (System.Type)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(System.Type), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);
            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);
            string name = (string)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(string), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);
            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 3);
            // The instance is read last because it sits lowest, beneath both arguments. A null
            // bundle makes the LoadAssetAsync call below throw NullReferenceException.
            UnityEngine.AssetBundle instance_of_this_method = (UnityEngine.AssetBundle)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(global::UnityEngine.AssetBundle), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);
            var result_of_this_method = instance_of_this_method.LoadAssetAsync(name, type);
            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static unsafe ILRuntime.Runtime.Stack.StackObject* LoadAssetAsync_3(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            // Two slots are consumed: the instance at esp-2 and name at esp-1. The resulting
            // AssetBundleRequest replaces the instance at esp-2, and interpreted code reads its
            // asset through UnityEngine_AssetBundleRequest_Binding.
            ILRuntime.Runtime.Stack.StackObject* __ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);
            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            string name = (string)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(string), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);
            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);
            UnityEngine.AssetBundle instance_of_this_method = (UnityEngine.AssetBundle)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(global::UnityEngine.AssetBundle), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);
            var result_of_this_method = instance_of_this_method.LoadAssetAsync(name);
            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Stack: bundle at esp-2, unloadAllLoadedObjects at esp-1. Unload returns nothing, so both slots
        /// are consumed and none is left.
        /// </summary>
        static unsafe ILRuntime.Runtime.Stack.StackObject* Unload_4(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            ILRuntime.Runtime.Stack.StackObject* __ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);
            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            // CheckCLRTypes converts the stack value to the requested bool type before it is
            // unboxed.
            bool unloadAllLoadedObjects = (bool)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(bool), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);
            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);
            UnityEngine.AssetBundle instance_of_this_method = (UnityEngine.AssetBundle)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(global::UnityEngine.AssetBundle), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);
            // With unloadAllLoadedObjects set to true, Unity also destroys objects already loaded
            // from the bundle. With false, those objects remain while the bundle's own data is
            // released.
            instance_of_this_method.Unload(unloadAllLoadedObjects);
            return __ret;
        }
    }
}
