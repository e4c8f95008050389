/*
 * Lets interpreted hotfix code call twelve static members of MonoGameEntry through ILRuntime
 * redirection stubs instead of through reflection. Register looks up each method, or each property
 * by its compiled get_ name, using an exact parameter-type list, and binds it to the matching stub
 * in the AppDomain. Each stub reads its arguments off the interpreter stack from the top down, so
 * the last parameter comes first. It converts and frees each slot, then calls the real method. It
 * then either pushes the method's result or returns the base of the consumed argument area as the
 * new stack top.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;


namespace ILRuntime.Runtime.Generated
{
    unsafe partial class UnityGameMain_MonoScripts_MonoGameEntry_Binding
    {
        /// <summary>
        /// DeclaredOnly limits the lookups to members declared on MonoGameEntry itself, and Public
        /// leaves out private helpers such as the coroutine enumerators. Passing a Type[] picks the
        /// overload whose parameters match exactly, so a changed signature on MonoGameEntry needs a
        /// matching args array here, or GetMethod returns null.
        /// </summary>
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type[] args;
            Type type = typeof(global::UnityGameMain.MonoScripts.MonoGameEntry);
            args = new Type[]{};
            // A property is reached through its compiled getter, so get_MonoBuildInfo with an
            // empty parameter list stands for the static MonoBuildInfo property.
            method = type.GetMethod("get_MonoBuildInfo", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_MonoBuildInfo_0);
            args = new Type[]{};
            method = type.GetMethod("get_DeviceUniqueIdentifier", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_DeviceUniqueIdentifier_1);
            // The Type[] follows the declared parameter order (mono, time, action), which is the
            // reverse of the order WaitTimeStart_2 reads them off the stack.
            args = new Type[]{typeof(global::UnityEngine.MonoBehaviour), typeof(System.Single), typeof(global::UnityEngine.Events.UnityAction)};
            method = type.GetMethod("WaitTimeStart", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, WaitTimeStart_2);
            args = new Type[]{typeof(global::UnityEngine.MonoBehaviour), typeof(global::UnityEngine.Coroutine)};
            method = type.GetMethod("DestroyCoroutine", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, DestroyCoroutine_3);
            args = new Type[]{typeof(System.Boolean)};
            method = type.GetMethod("ShowOrHideLoading", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ShowOrHideLoading_4);
            args = new Type[]{typeof(global::UnityEngine.MonoBehaviour), typeof(global::UnityEngine.Events.UnityAction)};
            method = type.GetMethod("WaitEndOfFrame", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, WaitEndOfFrame_5);
            args = new Type[]{};
            method = type.GetMethod("get_Hotfix", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_Hotfix_6);
            args = new Type[]{};
            method = type.GetMethod("get_CenterServerIpGet", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_CenterServerIpGet_7);
            args = new Type[]{};
            method = type.GetMethod("HideHealthAnnouncement", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, HideHealthAnnouncement_8);
            args = new Type[]{typeof(System.String), typeof(System.Single)};
            method = type.GetMethod("UpdateProgressSlider", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, UpdateProgressSlider_9);
            args = new Type[]{};
            method = type.GetMethod("get_UpdatePrefixUri", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_UpdatePrefixUri_10);
            // Four parameter types are listed here, matching the four slots that SetHeadByWWW_11
            // reads.
            args = new Type[]{typeof(global::UnityEngine.MonoBehaviour), typeof(System.String), typeof(global::UnityEngine.UI.Image), typeof(global::UnityEngine.Vector2)};
            method = type.GetMethod("SetHeadByWWW", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, SetHeadByWWW_11);

        }

        /// <summary>
        /// Redirect for the MonoBuildInfo getter. With no arguments, __ret equals __esp, so the
        /// value is pushed into the slot at the current top and PushObject returns the pointer one
        /// past it.
        /// </summary>
        private static StackObject* get_MonoBuildInfo_0(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 0);

            var result_of_this_method = global::UnityGameMain.MonoScripts.MonoGameEntry.MonoBuildInfo;

            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        private static StackObject* get_DeviceUniqueIdentifier_1(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 0);

            var result_of_this_method = global::UnityGameMain.MonoScripts.MonoGameEntry.DeviceUniqueIdentifier;

            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Slot offsets count down from __esp: offset 1 is the last parameter and offset 3 the
        /// first. __ret lands on the first argument's slot, so all three argument slots are given
        /// back once the call returns.
        /// </summary>
        static StackObject* WaitTimeStart_2(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // Three arguments are popped from the top down: action, time, then mono.
            StackObject* __ret = ILIntepreter.Minus(__esp, 3);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            global::UnityEngine.Events.UnityAction @action = (global::UnityEngine.Events.UnityAction)typeof(global::UnityEngine.Events.UnityAction).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            // Each slot is freed right after its value is read, so the slot can be reused before
            // the real method runs.
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            System.Single @time = (System.Single)typeof(System.Single).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            global::UnityEngine.MonoBehaviour @mono = (global::UnityEngine.MonoBehaviour)typeof(global::UnityEngine.MonoBehaviour).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);


            // WaitTimeStart returns void, so nothing is pushed and __ret, the bottom of the
            // consumed area, becomes the new stack top.
            global::UnityGameMain.MonoScripts.MonoGameEntry.WaitTimeStart(@mono, @time, @action);

            return __ret;
        }

        /// <summary>
        /// Reads coroutine at offset 1, then mono at offset 2. A null coroutine is still passed on
        /// to DestroyCoroutine, which returns without stopping anything.
        /// </summary>
        static StackObject* DestroyCoroutine_3(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            global::UnityEngine.Coroutine @coroutine = (global::UnityEngine.Coroutine)typeof(global::UnityEngine.Coroutine).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            global::UnityEngine.MonoBehaviour @mono = (global::UnityEngine.MonoBehaviour)typeof(global::UnityEngine.MonoBehaviour).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);


            global::UnityGameMain.MonoScripts.MonoGameEntry.DestroyCoroutine(@mono, @coroutine);

            return __ret;
        }

        /// <summary>
        /// Single-argument case: __ret and the argument slot are the same address. The bool is read
        /// and freed before the void call, and returning __ret simply drops it from the stack.
        /// </summary>
        static StackObject* ShowOrHideLoading_4(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.Boolean @flag = (System.Boolean)typeof(System.Boolean).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);


            global::UnityGameMain.MonoScripts.MonoGameEntry.ShowOrHideLoading(@flag);

            return __ret;
        }

        /// <summary>
        /// Unlike the other two-argument stubs, this one pushes a result. The Coroutine handle is
        /// written over the first argument's slot at __ret, so interpreted code can keep it and
        /// later pass it to DestroyCoroutine.
        /// </summary>
        static StackObject* WaitEndOfFrame_5(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            global::UnityEngine.Events.UnityAction @action = (global::UnityEngine.Events.UnityAction)typeof(global::UnityEngine.Events.UnityAction).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            global::UnityEngine.MonoBehaviour @mono = (global::UnityEngine.MonoBehaviour)typeof(global::UnityEngine.MonoBehaviour).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);


            var result_of_this_method = global::UnityGameMain.MonoScripts.MonoGameEntry.WaitEndOfFrame(@mono, @action);

            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Same zero-argument shape as the MonoBuildInfo getter; it pushes the current Hotfix value
        /// into the slot at the stack top.
        /// </summary>
        private static StackObject* get_Hotfix_6(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 0);

            var result_of_this_method = global::UnityGameMain.MonoScripts.MonoGameEntry.Hotfix;

            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Zero-argument getter that pushes the CenterServerIpGet value onto the top slot.
        /// </summary>
        private static StackObject* get_CenterServerIpGet_7(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 0);

            var result_of_this_method = global::UnityGameMain.MonoScripts.MonoGameEntry.CenterServerIpGet;

            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Takes no arguments and returns nothing, so the stack top is returned unchanged.
        /// </summary>
        static StackObject* HideHealthAnnouncement_8(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 0);


            global::UnityGameMain.MonoScripts.MonoGameEntry.HideHealthAnnouncement();

            return __ret;
        }

        /// <summary>
        /// After both values are read, they are passed in declared order (text, value), the reverse
        /// of the order they came off the stack.
        /// </summary>
        static StackObject* UpdateProgressSlider_9(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // Two arguments: the value is on top and the text below it.
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.Single @value = (System.Single)typeof(System.Single).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            System.String @text = (System.String)typeof(System.String).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);


            global::UnityGameMain.MonoScripts.MonoGameEntry.UpdateProgressSlider(@text, @value);

            return __ret;
        }

        /// <summary>
        /// Pushes the UpdatePrefixUri value, the same prefix that HeadImgSetIEnumerator joins in
        /// front of each head-image url.
        /// </summary>
        private static StackObject* get_UpdatePrefixUri_10(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 0);

            var result_of_this_method = global::UnityGameMain.MonoScripts.MonoGameEntry.UpdatePrefixUri;

            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Reads four slots: nativeSize at offset 1, img at 2, url at 3 and mono at 4. The Vector2
        /// arrives as an object, and CheckCLRTypes converts it before the cast. The call is void,
        /// so __ret, four slots below the old top, is returned.
        /// </summary>
        static StackObject* SetHeadByWWW_11(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 4);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            global::UnityEngine.Vector2 @nativeSize = (global::UnityEngine.Vector2)typeof(global::UnityEngine.Vector2).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            global::UnityEngine.UI.Image @img = (global::UnityEngine.UI.Image)typeof(global::UnityEngine.UI.Image).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            System.String @url = (System.String)typeof(System.String).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 4);
            global::UnityEngine.MonoBehaviour @mono = (global::UnityEngine.MonoBehaviour)typeof(global::UnityEngine.MonoBehaviour).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);


            global::UnityGameMain.MonoScripts.MonoGameEntry.SetHeadByWWW(@mono, @url, @img, @nativeSize);

            return __ret;
        }



    }
}
