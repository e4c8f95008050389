/*
 * Gives interpreted code a direct call to AudioMixer.FindMatchingGroups(string). Register resolves
 * that overload by its one string parameter and registers FindMatchingGroups_0 for it. The handler
 * takes the mixer and the path from the interpreter stack, calls Unity, and pushes the returned
 * array of matching groups in place of the mixer.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ILRuntime.Runtime.Generated
{
    unsafe class UnityEngine_Audio_AudioMixer_Binding
    {
        public UnityEngine_Audio_AudioMixer_Binding()
        {
        }

        public static unsafe void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type type = typeof(global::UnityEngine.Audio.AudioMixer);
            Type[] param;
            param = new Type[1]{typeof(string)};
            method = type.GetMethod("FindMatchingGroups", flag, null, param, null);
            app.RegisterCLRMethodRedirection(method, FindMatchingGroups_0);
        }

        static unsafe ILRuntime.Runtime.Stack.StackObject* FindMatchingGroups_0(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            // Two slots are consumed: the mixer at esp-2 and subPath at esp-1. With esp at slot 6,
            // subPath is read from slot 5 and the mixer from slot 4, and the result lands in slot
            // 4, so the stack shrinks by one.
            ILRuntime.Runtime.Stack.StackObject* __ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);
            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            string subPath = (string)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(string), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);
            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);
            global::UnityEngine.Audio.AudioMixer instance_of_this_method = (global::UnityEngine.Audio.AudioMixer)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(global::UnityEngine.Audio.AudioMixer), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The result is one array object pushed as a single reference, however many groups it
            // holds.
            var result_of_this_method = instance_of_this_method.FindMatchingGroups(subPath);
            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
    }
}
