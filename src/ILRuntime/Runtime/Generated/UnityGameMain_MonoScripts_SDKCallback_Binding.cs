/*
 * Gives interpreted code direct access to SDKCallback through two routes. Its three static methods
 * go through stack redirections, and its five static delegate fields go through getter and setter
 * pairs. Register finds methods by exact parameter list and fields by name. The method stubs read
 * their arguments, free the slots and call straight through. The field accessors ignore the
 * instance reference because every field bound here is static, so hotfix code can install, read or
 * clear the shared SDK callbacks.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;


namespace ILRuntime.Runtime.Generated
{
    unsafe class UnityGameMain_MonoScripts_SDKCallback_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            FieldInfo field;
            Type[] args;
            Type type = typeof(global::UnityGameMain.MonoScripts.SDKCallback);
            // SetImg is matched by its single Image parameter; an overload with any other
            // signature would not be bound here.
            args = new Type[]{typeof(global::UnityEngine.UI.Image)};
            method = type.GetMethod("SetImg", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, SetImg_0);
            args = new Type[]{};
            method = type.GetMethod("OpenCamera", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, OpenCamera_1);
            args = new Type[]{};
            method = type.GetMethod("GetPic", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, GetPic_2);

            // Fields are looked up by name only, so renaming one in SDKCallback makes GetField
            // return null for it.
            field = type.GetField("doSDKLoginCallback", flag);
            app.RegisterCLRFieldGetter(field, get_doSDKLoginCallback_0);
            app.RegisterCLRFieldSetter(field, set_doSDKLoginCallback_0);
            field = type.GetField("doSDKSwitchAccountCallback", flag);
            app.RegisterCLRFieldGetter(field, get_doSDKSwitchAccountCallback_1);
            app.RegisterCLRFieldSetter(field, set_doSDKSwitchAccountCallback_1);
            field = type.GetField("doSDKLogoutCallback", flag);
            app.RegisterCLRFieldGetter(field, get_doSDKLogoutCallback_2);
            app.RegisterCLRFieldSetter(field, set_doSDKLogoutCallback_2);
            field = type.GetField("doWXLoginCallback", flag);
            app.RegisterCLRFieldGetter(field, get_doWXLoginCallback_3);
            app.RegisterCLRFieldSetter(field, set_doWXLoginCallback_3);
            field = type.GetField("doQQLoginCallback", flag);
            app.RegisterCLRFieldGetter(field, get_doQQLoginCallback_4);
            app.RegisterCLRFieldSetter(field, set_doQQLoginCallback_4);


        }



        /// <summary>
        /// Takes one argument: the Image is read from the top slot, which is also __ret, so after
        /// the void call the stack top drops by one.
        /// </summary>
        static StackObject* SetImg_0(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            global::UnityEngine.UI.Image @img = (global::UnityEngine.UI.Image)typeof(global::UnityEngine.UI.Image).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);


            global::UnityGameMain.MonoScripts.SDKCallback.SetImg(@img);

            return __ret;
        }

        /// <summary>
        /// Takes no arguments and returns nothing, so the stack pointer is returned unchanged.
        /// </summary>
        static StackObject* OpenCamera_1(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 0);


            global::UnityGameMain.MonoScripts.SDKCallback.OpenCamera();

            return __ret;
        }

        /// <summary>
        /// Same shape as OpenCamera_1: no arguments are read and no result is pushed.
        /// </summary>
        static StackObject* GetPic_2(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 0);


            global::UnityGameMain.MonoScripts.SDKCallback.GetPic();

            return __ret;
        }


        /// <summary>
        /// The ref object o parameter carries the instance for instance fields. It goes unused here
        /// because doSDKLoginCallback is static.
        /// </summary>
        static object get_doSDKLoginCallback_0(ref object o)
        {
            return global::UnityGameMain.MonoScripts.SDKCallback.doSDKLoginCallback;
        }

        /// <summary>
        /// Casting v to VoidDelegate lets a null value through, which clears the callback. A
        /// delegate of any other type throws InvalidCastException.
        /// </summary>
        static void set_doSDKLoginCallback_0(ref object o, object v)
        {
            global::UnityGameMain.MonoScripts.SDKCallback.doSDKLoginCallback = (global::UnityGameMain.MonoScripts.SDKCallback.VoidDelegate)v;
        }

        static object get_doSDKSwitchAccountCallback_1(ref object o)
        {
            return global::UnityGameMain.MonoScripts.SDKCallback.doSDKSwitchAccountCallback;
        }

        /// <summary>
        /// Same rule as the login setter: null clears doSDKSwitchAccountCallback, and only a
        /// VoidDelegate is accepted.
        /// </summary>
        static void set_doSDKSwitchAccountCallback_1(ref object o, object v)
        {
            global::UnityGameMain.MonoScripts.SDKCallback.doSDKSwitchAccountCallback = (global::UnityGameMain.MonoScripts.SDKCallback.VoidDelegate)v;
        }

        static object get_doSDKLogoutCallback_2(ref object o)
        {
            return global::UnityGameMain.MonoScripts.SDKCallback.doSDKLogoutCallback;
        }

        static void set_doSDKLogoutCallback_2(ref object o, object v)
        {
            global::UnityGameMain.MonoScripts.SDKCallback.doSDKLogoutCallback = (global::UnityGameMain.MonoScripts.SDKCallback.VoidDelegate)v;
        }

        static object get_doWXLoginCallback_3(ref object o)
        {
            return global::UnityGameMain.MonoScripts.SDKCallback.doWXLoginCallback;
        }

        static void set_doWXLoginCallback_3(ref object o, object v)
        {
            global::UnityGameMain.MonoScripts.SDKCallback.doWXLoginCallback = (global::UnityGameMain.MonoScripts.SDKCallback.VoidDelegate)v;
        }

        static object get_doQQLoginCallback_4(ref object o)
        {
            return global::UnityGameMain.MonoScripts.SDKCallback.doQQLoginCallback;
        }

        /// <summary>
        /// Assigns the shared doQQLoginCallback. A null v removes the handler for every caller,
        /// since the field is static.
        /// </summary>
        static void set_doQQLoginCallback_4(ref object o, object v)
        {
            global::UnityGameMain.MonoScripts.SDKCallback.doQQLoginCallback = (global::UnityGameMain.MonoScripts.SDKCallback.VoidDelegate)v;
        }



    }
}
