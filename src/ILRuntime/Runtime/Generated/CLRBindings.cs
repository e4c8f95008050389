/*
 * Registers native-call redirections with an ILRuntime AppDomain, so that interpreted code calling
 * certain CLR methods runs these static handlers instead. Initialize passes the same AppDomain to
 * each binding class's Register method. The DOTween binding finds two DOTween methods by their
 * exact signatures and maps each one to a handler. Each handler reads its arguments off the
 * interpreter stack and frees their slots. It then calls the real method and pushes the result
 * where the first argument was.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Generated;

namespace ILRuntime.Runtime.Generated
{
    class CLRBindings
    {
        /// <summary>
        /// Must run on the AppDomain before interpreted code makes any of the redirected calls,
        /// because each Register call is what records a redirection on app.
        /// </summary>
        public static void Initialize(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            UnityEngine_AssetBundle_Binding.Register(app);
            UnityEngine_AsyncOperation_Binding.Register(app);
            UnityEngine_AssetBundleCreateRequest_Binding.Register(app);
            UnityEngine_AssetBundleRequest_Binding.Register(app);
            UnityEngine_AudioClip_Binding.Register(app);
            UnityEngine_Audio_AudioMixer_Binding.Register(app);
            UnityGameMain_MonoScripts_MonoUIForm_Binding.Register(app);
            UnityGameMain_MonoScripts_MonoGameEntry_Binding.Register(app);
            UnityGameMain_MonoScripts_SDKCallback_Binding.Register(app);
            DG_Tweening_DOTween_Binding.Register(app);
        }

        /// <summary>
        /// Does nothing; CLRBindings keeps no state of its own to release.
        /// </summary>
        public static void Shutdown(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
        }
    }

    unsafe partial class DG_Tweening_DOTween_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // DeclaredOnly limits the lookup to members declared on DOTween itself. Public with
            // Instance and Static still matches both kinds of member.
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            System.Reflection.MethodInfo mi;
            Type[] args;
            Type type = typeof(DG.Tweening.DOTween);
            args = new Type[]{};
            // An empty argument array selects the parameterless Sequence overload; GetMethod
            // returns null if no overload matches.
            mi = type.GetMethod("Sequence", flag, null, args, null);
            app.RegisterCLRMethodRedirection(mi, Sequence_0);
            // The exact parameter types pick the float overload of To among its overloads.
            args = new Type[]{typeof(DG.Tweening.Core.DOSetter<System.Single>), typeof(System.Single), typeof(System.Single), typeof(System.Single)};
            mi = type.GetMethod("To", flag, null, args, null);
            app.RegisterCLRMethodRedirection(mi, To_1);
        }


        static StackObject* Sequence_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // With no arguments, __ret equals __esp, so the result is pushed at the current top.
            StackObject* __ret = ILIntepreter.Minus(__esp, 0);

            DG.Tweening.Sequence result_of_this_method = DG.Tweening.DOTween.Sequence();
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static StackObject* To_1(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // Arguments sit in call order, so the last one is nearest the top: duration is at
            // esp-1, endValue at esp-2, startValue at esp-3 and setter at esp-4. __ret points at
            // setter's slot, which the result will overwrite.
            StackObject* __ret = ILIntepreter.Minus(__esp, 4);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.Single @duration = (System.Single)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(System.Single), StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            // Each slot is freed right after it is read, before the result is written over the
            // argument area.
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            System.Single @endValue = (System.Single)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(System.Single), StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            System.Single @startValue = (System.Single)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(System.Single), StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 4);
            DG.Tweening.Core.DOSetter<System.Single> @setter = (DG.Tweening.Core.DOSetter<System.Single>)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(DG.Tweening.Core.DOSetter<System.Single>), StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            DG.Tweening.Tweener result_of_this_method = DG.Tweening.DOTween.To(@setter, @startValue, @endValue, @duration);
            // PushObject stores the Tweener at __ret and returns the new stack top to the
            // interpreter.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
    }
}
