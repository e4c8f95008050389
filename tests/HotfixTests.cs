/*
 * Loads the test assembly's own bytes as script code through Hotfix.Start and checks two things:
 * that script classes under Scripts work as the CLR base types they extend, through their
 * adaptors, and that the CLR methods and fields script code uses have registered redirections. The
 * file bytes are read once for the whole class, and each test instance starts its own domain. New
 * instantiates a script type as its CLR base. Run and SetAndGet first assert that the member
 * appears in the domain's redirect or field maps, then call it through the domain, so a missing
 * registration fails with the member's name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using DG.Tweening;
using GameFramework;
using GameFramework.GameFrameworkLog;
using GarnoTix.UI;
using ILRuntime.CLR.Method;
using ProtoBuf;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityGameMain.MonoScripts;
using Xunit;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace UnityGameMain.Tests
{
    public class HotfixTests : SceneTest
    {
        /// <summary>
        /// Namespace prefix of the script classes inside the loaded assembly.
        /// </summary>
        const string Scripts = "UnityGameMain.Tests.Scripts.";

        /// <summary>
        /// The test assembly itself serves as the script assembly.
        /// </summary>
        static readonly byte[] s_HotfixBytes = File.ReadAllBytes(typeof(HotfixTests).Assembly.Location);

        /// <summary>
        /// xUnit creates a new class instance for each test, so every test gets a freshly started
        /// domain.
        /// </summary>
        readonly AppDomain m_Domain = Hotfix.Start(s_HotfixBytes).AppDomain;

        /// <summary>
        /// Scripts is prefixed to the short class name, so New("ScriptItem") instantiates
        /// UnityGameMain.Tests.Scripts.ScriptItem.
        /// </summary>
        T New<T>(string name) => m_Domain.Instantiate<T>(Scripts + name);

        /// <summary>Runs a CLR method as script code calls it, after checking that its redirection is registered.</summary>
        object Run(Type type, string name, int paramCount, object instance, params object[] args)
        {
            // The method is chosen by name and parameter count, which is how the one- and
            // two-argument LoadAssetAsync overloads are told apart.
            IMethod method = m_Domain.GetType(type).GetMethod(name, paramCount);
            // RedirectMap is keyed by the CLR MethodBase, so the check fails whenever no
            // redirection was registered for this method.
            Assert.True(m_Domain.RedirectMap.ContainsKey(method.MethodBase), name + " is not registered");
            return m_Domain.Invoke(method, instance, args);
        }

        /// <summary>Writes then reads a field as script code does, after checking that both are registered.</summary>
        object SetAndGet(Type type, string name, object target, object value)
        {
            System.Reflection.FieldInfo field = type.GetField(name);
            Assert.True(m_Domain.FieldGetterMap.ContainsKey(field) && m_Domain.FieldSetterMap.ContainsKey(field), name + " is not registered");
            // The target is passed by ref as SetFieldValue requires; static fields are used with a
            // null target.
            m_Domain.SetFieldValue(field, ref target, value);
            return m_Domain.GetFieldValue(field, target);
        }

        [Fact]
        public void StartLoadsTheScriptsAndIsWhatMonoGameEntryGives()
        {
            Hotfix hotfix = Hotfix.Start(s_HotfixBytes);
            // The newly started Hotfix is also what MonoGameEntry.Hotfix returns.
            Assert.Same(hotfix, MonoGameEntry.Hotfix);
            Assert.NotNull(hotfix.AppDomain.GetType(Scripts + "ScriptLogHelper"));
            Assert.NotEmpty(hotfix.AppDomain.RedirectMap);
            // Instantiating a script type as ILogHelper yields the adaptor class that wraps the
            // script object.
            Assert.IsType<ILogHelperClassInheritanceAdaptor.ILogHelperAdaptor>(hotfix.AppDomain.Instantiate<ILogHelper>(Scripts + "ScriptLogHelper"));
        }

        [Fact]
        public void ILogHelperForwardsLog()
        {
            New<ILogHelper>("ScriptLogHelper").Log(GameFrameworkLogLevel.Warning, "hello");
            // Exactly one log line shows that the script's Log ran once and received the level and
            // message.
            Assert.Equal(new[] { "Log: script Warning hello" }, Logs);
        }

        [Fact]
        public void ItemBaseForwardsEveryHook()
        {
            ItemBase item = New<ItemBase>("ScriptItem");
            GameObject go = new GameObject("item");
            item.Init(go, go.transform);
            item.OnItemClick();
            item.OnSelectChange();
            item.OnDataChange(42);
            item.OnItemTweenComplete();
            item.OnAllTweenComplete();
            item.OnOpen();
            item.OnClose();
            item.OnUpdate(0.5f, 0.25f);
            // The logs follow the order of the calls, and the arguments to Init, OnDataChange and
            // OnUpdate arrive unchanged.
            Assert.Equal(new[] { "Log: Init item item", "Log: OnItemClick", "Log: OnSelectChange", "Log: OnDataChange 42",
                "Log: OnItemTweenComplete", "Log: OnAllTweenComplete", "Log: OnOpen", "Log: OnClose", "Log: OnUpdate 0.5 0.25" }, Logs);
        }

        [Fact]
        public void IEnumeratorForwardsMoveNextCurrentResetAndDispose()
        {
            // The script enumerator yields 1 and then 2.
            IEnumerator<object> e = New<IEnumerator<object>>("ScriptEnumerator");
            Assert.True(e.MoveNext());
            Assert.Equal(1, e.Current);
            Assert.True(e.MoveNext());
            Assert.Equal(2, e.Current);
            Assert.False(e.MoveNext());
            // Reset makes the sequence start again at 1.
            e.Reset();
            Assert.True(e.MoveNext());
            Assert.Equal(1, e.Current);
            e.Dispose();
            // Dispose reaches the script, and it is the only call that logs.
            Assert.Equal(new[] { "Log: Dispose" }, Logs);
        }

        [Fact]
        public void IComparerSortsAnArrayList()
        {
            ArrayList list = new ArrayList { 2, 3, 1 };
            list.Sort(New<IComparer>("ScriptComparer"));
            // The result is descending, while the default order would be ascending, which shows
            // the script comparer decides the order.
            Assert.Equal(new object[] { 3, 2, 1 }, list.ToArray());
        }

        [Fact]
        public void IEnumerableRunsInForeach()
        {
            List<object> items = new List<object>();
            foreach (object item in New<IEnumerable>("ScriptEnumerable"))
            {
                items.Add(item);
            }
            Assert.Equal(new object[] { 1, 2 }, items);
            // foreach disposes the enumerator when the loop ends, which produces the Dispose log.
            Assert.Equal(new[] { "Log: Dispose" }, Logs);
        }

        [Fact]
        public void IComparableForwardsCompareTo()
        {
            IComparable five = New<IComparable>("ScriptComparable");
            // The script instance compares as 5: against 3 the result is 1, against 7 it is -1 and
            // against 5 it is 0; Comparer.Default reaches it through IComparable.
            Assert.Equal(1, Comparer.Default.Compare(five, 3));
            Assert.Equal(-1, five.CompareTo(7));
            Assert.Equal(0, five.CompareTo(5));
        }

        [Fact]
        public void IExtensibleKeepsExtensionValuesForProtobuf()
        {
            IExtensible message = New<IExtensible>("ScriptMessage");
            // Before any value is appended, GetExtensionObject(false) returns null.
            Assert.Null(message.GetExtensionObject(false));
            Extensible.AppendValue(message, 7, 42);
            // Field number 7 round-trips the value 42 through the script's extension storage.
            Assert.Equal(42, Extensible.GetValue<int>(message, 7));
        }

        [Fact]
        public void ToStringGivesTheScriptTextOrTheTypeFullName()
        {
            // Script types that do not override ToString give their full type name; each Named
            // variant returns "named " followed by its base name.
            object[] plain = { New<ILogHelper>("ScriptLogHelper"), New<ItemBase>("ScriptItem"), New<IEnumerator<object>>("ScriptEnumerator"),
                New<IEnumerable>("ScriptEnumerable"), New<IComparer>("ScriptComparer"), New<IComparable>("ScriptComparable"),
                New<IExtensible>("ScriptMessage"), New<EventArgs>("ScriptEventArgs") };
            string[] names = { "LogHelper", "Item", "Enumerator", "Enumerable", "Comparer", "Comparable", "Message", "EventArgs" };
            string[] bases = { "ILogHelper", "ItemBase", "IEnumerator", "IEnumerable", "IComparer", "IComparable", "IExtensible", "EventArgs" };
            for (int i = 0; i < plain.Length; i++)
            {
                Assert.Equal(Scripts + "Script" + names[i], plain[i].ToString());
                Assert.Equal("named " + bases[i], m_Domain.Instantiate<object>(Scripts + "Named" + names[i]).ToString());
            }
        }

        [Fact]
        public void MonoGameEntryBindingsReachTheirMembers()
        {
            Type type = typeof(MonoGameEntry);
            // Static members take a null instance, and the count picks the overload.
            Run(type, "ShowOrHideLoading", 1, null, true);
            Run(type, "UpdateProgressSlider", 2, null, "half", 0.5f);
            LoadingUIForm loading = UIManger.Instance.GetUIForm<LoadingUIForm>(CoreEntry.UIFormId.LoadingUIForm);
            Assert.Equal("half", loading.ProgressText.text);
            Assert.Equal(0.5f, loading.ProgressSlider.value);
            Run(type, "ShowOrHideLoading", 1, null, false);
            Assert.Null(UIManger.Instance.GetUIForm<LoadingUIForm>(CoreEntry.UIFormId.LoadingUIForm));

            UIManger.Instance.OpenUIForm(CoreEntry.UIFormId.Hall_EntryUIForm);
            Run(type, "HideHealthAnnouncement", 0, null);
            UIManger.Instance.CloseUIForm(CoreEntry.UIFormId.Hall_EntryUIForm);

            MonoBehaviour mono = new GameObject("mono").AddComponent<MonoUIForm>();
            List<string> done = new List<string>();
            Run(type, "WaitTimeStart", 3, null, mono, 0.5f, (UnityAction)(() => done.Add("wait")));
            Run(type, "WaitEndOfFrame", 2, null, mono, (UnityAction)(() => done.Add("end of frame")));
            // The Coroutine returned by Run is then cancelled; a null coroutine is passed as well.
            object cancelled = Run(type, "WaitEndOfFrame", 2, null, mono, (UnityAction)(() => done.Add("cancelled")));
            Run(type, "DestroyCoroutine", 2, null, mono, cancelled);
            Run(type, "DestroyCoroutine", 2, null, mono, null);
            // After one frame of 0.25 seconds only the end-of-frame action has run; two more
            // frames bring the total to 0.75 seconds and fire the 0.5-second wait.
            PlayerLoop.RunFrame(0.25f);
            Assert.Equal(new[] { "end of frame" }, done);
            PlayerLoop.RunFrames(2, 0.25f);
            Assert.Equal(new[] { "end of frame", "wait" }, done);

            Run(type, "SetHeadByWWW", 4, null, mono, "head.png", new GameObject("head").AddComponent<Image>(), new Vector2(64, 64));
            // The relative path is logged with UpdatePrefixUri in front of it.
            Assert.Contains("Log: http://127.0.0.1:18080/head.png", Logs);

            // Property getters are reached through their get_ method names.
            Assert.Equal("official", ((StarFishing.BuildInfo)Run(type, "get_MonoBuildInfo", 0, null)).ChannelCode);
            Assert.Equal(SystemInfo.deviceUniqueIdentifier, Run(type, "get_DeviceUniqueIdentifier", 0, null));
            Assert.Same(Hotfix.Instance, Run(type, "get_Hotfix", 0, null));
            Assert.Equal("127.0.0.1", Run(type, "get_CenterServerIpGet", 0, null));
            Assert.Equal("http://127.0.0.1:18080/", Run(type, "get_UpdatePrefixUri", 0, null));
        }

        [Fact]
        public void MonoUIFormFieldBindingsReadAndWrite()
        {
            MonoUIForm form = new GameObject("form").AddComponent<MonoUIForm>();
            // A long and a ushort both round-trip through the field maps, and the component's own
            // fields show the written values.
            Assert.Equal(222L, SetAndGet(typeof(MonoUIForm), "InstanceId", form, 222L));
            Assert.Equal((ushort)7, SetAndGet(typeof(MonoUIForm), "formId", form, (ushort)7));
            Assert.Equal(222L, form.InstanceId);
            Assert.Equal(7, form.formId);
        }

        [Fact]
        public void SDKCallbackBindingsReachMethodsAndDelegateFields()
        {
            Image img = new GameObject("icon").AddComponent<Image>();
            Run(typeof(SDKCallback), "SetImg", 1, null, img);
            Assert.Same(img, SDKCallback.ImgHeadIcon);
            Run(typeof(SDKCallback), "OpenCamera", 0, null);
            Run(typeof(SDKCallback), "GetPic", 0, null);
            // Only the prefix is matched because GetCamera receives an argument; SDKCallbackTests
            // checks that the argument is persistentDataPath.
            Assert.Contains(Logs, l => l.StartsWith("Log: AndroidJavaObject com.unity3d.player.UnityPlayer.currentActivity.GetCamera("));
            Assert.Contains("Log: AndroidJavaObject com.unity3d.player.UnityPlayer.currentActivity.OpenGallery()", Logs);

            foreach (string name in new[] { "doSDKLoginCallback", "doSDKSwitchAccountCallback", "doSDKLogoutCallback", "doWXLoginCallback", "doQQLoginCallback" })
            {
                // A fresh delegate for each field; Same checks that the getter returns the exact
                // delegate stored, and plain reflection agrees.
                SDKCallback.VoidDelegate callback = s => { };
                Assert.Same(callback, SetAndGet(typeof(SDKCallback), name, null, callback));
                Assert.Same(callback, typeof(SDKCallback).GetField(name).GetValue(null));
                // Each static field is cleared so later tests do not see the delegate.
                typeof(SDKCallback).GetField(name).SetValue(null, null);
            }
        }

        [Fact]
        public void AssetBundleBindingsLoadAndUnload()
        {
            MemoryStream zip = new MemoryStream();
            // leaveOpen keeps the MemoryStream usable after the archive is disposed, and disposing
            // the archive finishes writing the zip.
            using (ZipArchive archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
            using (StreamWriter writer = new StreamWriter(archive.CreateEntry("hello.txt").Open()))
            {
                writer.Write("hello bundle");
            }
            string path = Path.Combine(Path.GetTempPath(), "hotfix-tests.bundle");
            File.WriteAllBytes(path, zip.ToArray());

            Type type = typeof(AssetBundle);
            // The bundle is created both from the temp file and from the bytes in memory, and read
            // through the request's get_assetBundle binding.
            object fromFile = Run(typeof(AssetBundleCreateRequest), "get_assetBundle", 0, Run(type, "LoadFromFileAsync", 1, null, path));
            object bundle = Run(typeof(AssetBundleCreateRequest), "get_assetBundle", 0, Run(type, "LoadFromMemoryAsync", 1, null, zip.ToArray()));
            Assert.IsType<AssetBundle>(fromFile);
            // Both the one-argument and the typed two-argument LoadAssetAsync return the text
            // entry.
            foreach (object request in new[] { Run(type, "LoadAssetAsync", 1, fromFile, "hello.txt"), Run(type, "LoadAssetAsync", 2, bundle, "hello.txt", typeof(TextAsset)) })
            {
                Assert.Equal("hello bundle", ((TextAsset)Run(typeof(AssetBundleRequest), "get_asset", 0, request)).text);
            }
            // After Unload(true), loading from the same bundle yields a null asset.
            Run(type, "Unload", 1, bundle, true);
            Assert.Null(((AssetBundle)bundle).LoadAssetAsync("hello.txt").asset);
            File.Delete(path);
        }

        [Fact]
        public void AsyncOperationBindingsReadTheOperation()
        {
            AsyncOperation operation = Resources.UnloadUnusedAssets();
            // Set to false so the getter can be checked against a known value.
            operation.allowSceneActivation = false;
            Type type = typeof(AsyncOperation);
            // The unload operation reads as done with progress 1 right away.
            Assert.Equal(true, Run(type, "get_isDone", 0, operation));
            Assert.Equal(1f, Run(type, "get_progress", 0, operation));
            Assert.Equal(false, Run(type, "get_allowSceneActivation", 0, operation));
        }

        [Fact]
        public void AudioClipLengthBindingGivesSeconds()
        {
            // 88200 samples at 44100 Hz on one channel give 2 seconds.
            AudioClip clip = AudioClip.Create("clip", 88200, 1, 44100, false);
            Assert.Equal(2f, Run(typeof(AudioClip), "get_length", 0, clip));
        }

        [Fact]
        public void AudioMixerFindMatchingGroupsBinding()
        {
            // Of the groups Master and Master/Music, only Music matches.
            AudioMixer mixer = new AudioMixer("Master", "Master/Music");
            AudioMixerGroup[] groups = (AudioMixerGroup[])Run(typeof(AudioMixer), "FindMatchingGroups", 1, mixer, "Music");
            Assert.Equal("Music", Assert.Single(groups).name);
        }

        [Fact]
        public void DOTweenBindingsStartTweens()
        {
            Assert.IsType<Sequence>(Run(typeof(DOTween), "Sequence", 0, null));
            float value = -1;
            // The setter is cast to DOSetter so it matches the four-parameter To overload; the
            // tween runs from 0 to 10 over 0.5 seconds.
            Tweener tweener = (Tweener)Run(typeof(DOTween), "To", 4, null, (DG.Tweening.Core.DOSetter<float>)(v => value = v), 0f, 10f, 0.5f);
            RunFramesUntil(() => tweener.IsComplete);
            // The starting value of -1 shows that the setter actually ran and finished at 10.
            Assert.Equal(10f, value);
        }
    }
}
