/*
 * Tests the static hall API of MonoGameEntry and the message listeners of MonoUIForm against the
 * shared scene that SceneTest provides. Each test saves any singleton state it changes, such as
 * the player's package lists, the game-info position, the pool amount or CloseBlock, and restores
 * it in a finally block so later tests see the scene unchanged. Time moves only through PlayerLoop
 * and RunFramesUntil, and log output is checked through Logs. The head-image test serves a header
 * built by Png from a local HttpListener bound to the update prefix address.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using UnityGameMain.MonoScripts;
using Xunit;

namespace UnityGameMain.Tests
{
    /// <summary>
    /// The hall API of MonoGameEntry and the listeners of MonoUIForm.
    /// </summary>
    public class HallTests : SceneTest
    {
        /// <summary>
        /// Subclass whose only behaviour is counting UpdateView calls, so the listener test can
        /// tell whether a dispatched open command reached the form.
        /// </summary>
        class CountingForm : MonoUIForm
        {
            public int Updates;

            public override void UpdateView() => Updates++;
        }

        /// <summary>
        /// Records what Watch returns during the first Update, which lets the wait test see whether
        /// end-of-frame actions ran before or after Update within a frame.
        /// </summary>
        class UpdateProbe : MonoBehaviour
        {
            public Func<int> Watch;
            public int SeenInFirstUpdate = -1;

            void Update()
            {
                if (SeenInFirstUpdate < 0) SeenInFirstUpdate = Watch();
            }
        }

        /// <summary>The start of a PNG file: signature and IHDR with the size.</summary>
        internal static byte[] Png(int width, int height)
        {
            // Bytes 16 to 23 start as zero and are overwritten below with width and height.
            byte[] png = { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R',
                0, 0, 0, 0, 0, 0, 0, 0, 8, 6, 0, 0, 0 };
            // HostToNetworkOrder combined with BitConverter's host-order bytes always gives
            // big-endian bytes; for example width 128 is written as 0, 0, 0, 128 at offsets 16 to
            // 19.
            BitConverter.GetBytes(IPAddress.HostToNetworkOrder(width)).CopyTo(png, 16);
            BitConverter.GetBytes(IPAddress.HostToNetworkOrder(height)).CopyTo(png, 20);
            return png;
        }

        [Fact]
        public void GamelistFillsTheListThatTheGameInfoPositionNames()
        {
            // The real lists and position are saved here and put back in the finally block.
            PlayerInfo player = GameInfoManger.Instance.Player;
            int pos = NETManger.Instance.mGameInfoPos;
            List<string> open = player.opengamePackages, wait = player.waitPackages;
            try
            {
                // Both later calls parse this same body, so only the game-info position decides
                // which list receives the packages.
                RspHeader rsp = new RspHeader { body = "{\"packages\":[\"fish\",\"bingo\"]}" };
                List<string> openBefore = player.opengamePackages = new List<string>();
                List<string> waitBefore = player.waitPackages = new List<string>();
                // Position 0 is expected to leave both lists as the same instances that were just
                // assigned.
                NETManger.Instance.mGameInfoPos = 0;
                MonoGameEntry.SetCurrGamelistInfo(rsp);
                Assert.Same(openBefore, player.opengamePackages);
                Assert.Same(waitBefore, player.waitPackages);

                // Position 1 fills opengamePackages and leaves waitPackages untouched.
                NETManger.Instance.mGameInfoPos = 1;
                MonoGameEntry.SetCurrGamelistInfo(rsp);
                Assert.Equal(new[] { "fish", "bingo" }, player.opengamePackages);
                Assert.Same(waitBefore, player.waitPackages);

                player.opengamePackages = openBefore;
                NETManger.Instance.mGameInfoPos = 2;
                MonoGameEntry.SetCurrGamelistInfo(rsp);
                Assert.Equal(new[] { "fish", "bingo" }, player.waitPackages);
                Assert.Same(openBefore, player.opengamePackages);
            }
            finally
            {
                NETManger.Instance.mGameInfoPos = pos;
                player.opengamePackages = open;
                player.waitPackages = wait;
            }
        }

        [Fact]
        public void LotteryPoolSuccessIsStoredAndShownInTheOpenHall()
        {
            double amount = BankerManger.Instance.BankerPoolAmount;
            try
            {
                // No hall is open yet, and a successful result still stores the amount.
                MonoGameEntry.SetLotteryPoolAmount(new PoolResult { success = true, poolAmount = 12.125 });
                Assert.Equal(12.125, BankerManger.Instance.BankerPoolAmount);

                Hall_EntryUIForm hall = (Hall_EntryUIForm)UIManger.Instance.OpenUIForm(CoreEntry.UIFormId.Hall_EntryUIForm);
                MonoGameEntry.SetLotteryPoolAmount(new PoolResult { success = true, poolAmount = 1234.5 });
                Assert.Equal(1234.5, BankerManger.Instance.BankerPoolAmount);
                // The text shows two decimals, so 1234.5 becomes 1234.50.
                Assert.Equal("奖池金额：1234.50", hall.BankPoolAmountText.text);

                // A failed result changes neither the stored amount nor the hall text, even though
                // it carries a different poolAmount.
                MonoGameEntry.SetLotteryPoolAmount(new PoolResult { success = false, poolAmount = 7 });
                Assert.Equal(1234.5, BankerManger.Instance.BankerPoolAmount);
                Assert.Equal("奖池金额：1234.50", hall.BankPoolAmountText.text);
            }
            finally
            {
                UIManger.Instance.CloseUIForm(CoreEntry.UIFormId.Hall_EntryUIForm);
                BankerManger.Instance.BankerPoolAmount = amount;
            }
        }

        [Fact]
        public void HideHealthAnnouncementRunsWithAndWithoutTheHall()
        {
            // Called once with no hall open; this part passes as long as it does not throw.
            MonoGameEntry.HideHealthAnnouncement();
            try
            {
                MonoUIForm hall = UIManger.Instance.OpenUIForm(CoreEntry.UIFormId.Hall_EntryUIForm);
                MonoGameEntry.HideHealthAnnouncement();
                // After the call the manager still returns the same hall form.
                Assert.Same(hall, UIManger.Instance.GetUIForm<Hall_EntryUIForm>(CoreEntry.UIFormId.Hall_EntryUIForm));
            }
            finally
            {
                UIManger.Instance.CloseUIForm(CoreEntry.UIFormId.Hall_EntryUIForm);
            }
        }

        [Fact]
        public void LangTextFillsItsValues()
        {
            // Text id 3 is expected to have the argument filled into it.
            Assert.Equal("欢迎回来，Tom", MonoGameEntry.GetLangText(3, "Tom"));
        }

        [Fact]
        public void LoadingOpensShowsProgressAndCloses()
        {
            try
            {
                MonoGameEntry.ShowOrHideLoading(true);
                LoadingUIForm loading = UIManger.Instance.GetUIForm<LoadingUIForm>(CoreEntry.UIFormId.LoadingUIForm);
                Assert.NotNull(loading);
                MonoGameEntry.UpdateProgressSlider("50%", 0.5f);
                Assert.Equal("50%", loading.ProgressText.text);
                Assert.Equal(0.5f, loading.ProgressSlider.value);

                MonoGameEntry.ShowOrHideLoading(false);
                // After hiding, the manager no longer returns the form and the component is gone
                // from its GameObject.
                Assert.Null(UIManger.Instance.GetUIForm<LoadingUIForm>(CoreEntry.UIFormId.LoadingUIForm));
                Assert.Null(loading.gameObject.GetComponent<LoadingUIForm>());
                // An update sent while loading is hidden must not reach the old form, whose text
                // stays at 50%.
                MonoGameEntry.UpdateProgressSlider("90%", 0.9f);
                Assert.Equal("50%", loading.ProgressText.text);
            }
            finally
            {
                // Closing again in finally covers an assertion that failed while loading was still
                // open.
                UIManger.Instance.CloseUIForm(CoreEntry.UIFormId.LoadingUIForm);
            }
        }

        [Fact]
        public void HeadImageFromTheUpdateAddressBecomesTheOverrideSprite()
        {
            byte[] png = Png(128, 96);
            // Bound to UpdatePrefixUri, so the relative paths given to SetHeadByWWW are served
            // here.
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(MonoGameEntry.UpdatePrefixUri);
            listener.Start();
            Task serving = Task.Run(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    // GetContext throws once the listener is stopped, and the catch ends the
                    // serving task.
                    try { context = listener.GetContext(); } catch (Exception) { return; }
                    // Only this path returns the PNG; every other path gets 404, which drives the
                    // failure branch.
                    if (context.Request.Url.AbsolutePath == "/head/7.png")
                    {
                        context.Response.OutputStream.Write(png, 0, png.Length);
                    }
                    else
                    {
                        context.Response.StatusCode = 404;
                    }
                    context.Response.Close();
                }
            });
            try
            {
                // Two distinct sprites let the assertions tell whether each image was replaced.
                Sprite oldA = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), Vector2.zero);
                Sprite oldB = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), Vector2.zero);
                Image found = new GameObject("found").AddComponent<Image>();
                Image missing = new GameObject("missing").AddComponent<Image>();
                found.sprite = oldA;
                missing.sprite = oldB;

                MonoGameEntry.SetHeadByWWW(found, "head/7.png", found, new Vector2(64, 48));
                MonoGameEntry.SetHeadByWWW(missing, "head/none.png", missing, new Vector2(64, 48));
                // Waits for both downloads: the found image is replaced and the failure for the
                // missing one is logged.
                RunFramesUntil(() => found.overrideSprite != oldA && Logs.Contains("Log: 头像获取失败"));

                Sprite shown = found.overrideSprite;
                Assert.NotSame(oldA, shown);
                // Only overrideSprite is replaced; the image's own sprite stays as it was.
                Assert.Same(oldA, found.sprite);
                Assert.Equal(128, shown.texture.width);
                Assert.Equal(96, shown.texture.height);
                // The sprite rect takes the Vector2 size 64 by 48, not the texture size 128 by 96.
                Assert.Equal(new Rect(0, 0, 64, 48), shown.rect);
                Assert.Contains("Log: 头像获取失败", Logs);
                // After the failed request, overrideSprite still yields the original sprite.
                Assert.Same(oldB, missing.overrideSprite);
            }
            finally
            {
                // Stopping makes the pending GetContext throw, so the serving task ends; the wait
                // is capped at five seconds.
                listener.Stop();
                listener.Close();
                serving.Wait(TimeSpan.FromSeconds(5));
            }
        }

        [Fact]
        public void WaitsRunTheirActionsOnTimeAndCancelledOnesNever()
        {
            int timed = 0, endOfFrame = 0, cancelled = 0;
            UpdateProbe probe = new GameObject("probe").AddComponent<UpdateProbe>();
            // The probe samples endOfFrame in its first Update.
            probe.Watch = () => endOfFrame;

            MonoGameEntry.WaitTimeStart(probe, 0.5f, () => timed++);
            Coroutine doomed = MonoGameEntry.WaitEndOfFrame(probe, () => cancelled++);
            // The cancelled coroutine must never run; passing null next checks that
            // DestroyCoroutine accepts it.
            MonoGameEntry.DestroyCoroutine(probe, doomed);
            MonoGameEntry.DestroyCoroutine(probe, null);
            MonoGameEntry.WaitEndOfFrame(probe, () => endOfFrame++);
            // End-of-frame actions never run during the call that schedules them.
            Assert.Equal(0, endOfFrame);

            PlayerLoop.RunFrame();
            // Update saw 0 while the action has run by the end of the frame, so end-of-frame
            // actions run after Update.
            Assert.Equal(0, probe.SeenInFirstUpdate);
            Assert.Equal(1, endOfFrame);

            // With PlayerLoop's default frame step, 21 frames in total fall short of 0.5 seconds
            // and 36 frames reach it.
            PlayerLoop.RunFrames(20);
            Assert.Equal(0, timed);
            PlayerLoop.RunFrames(15);
            Assert.Equal(1, timed);
            // The end-of-frame action ran exactly once, and the cancelled one never ran.
            Assert.Equal(1, endOfFrame);
            Assert.Equal(0, cancelled);
        }

        [Fact]
        public void SettingsComeFromTheShippedFileAndPointAtThisMachine()
        {
            Assert.Equal("official", MonoGameEntry.MonoBuildInfo.ChannelCode);
            // These addresses point at this machine, which the head-image test relies on for its
            // listener.
            Assert.Equal("http://127.0.0.1:18080/", MonoGameEntry.UpdatePrefixUri);
            Assert.Equal("127.0.0.1", MonoGameEntry.CenterServerIpGet);
            string id = MonoGameEntry.DeviceUniqueIdentifier;
            Assert.False(string.IsNullOrEmpty(id));
            // Reading the identifier twice gives the same value.
            Assert.Equal(id, MonoGameEntry.DeviceUniqueIdentifier);
        }

        [Fact]
        public void FormListensForItsOpenCommandsUntilResetOrClosed()
        {
            GameObject go = new GameObject("form");
            go.SetActive(false);
            CountingForm form = go.AddComponent<CountingForm>();
            form.InstanceId = 4242;
            go.SetActive(true);
            ushort cmd = (ushort)eMessageCmd.BaseOnOpen;
            // CloseBlock is read and written through reflection; its prior value is restored in
            // finally.
            System.Reflection.PropertyInfo closeBlock = typeof(UIManger).GetProperty("CloseBlock");
            object block = closeBlock.GetValue(UIManger.Instance);
            try
            {
                // OnOpen followed by DoSomeActiveBeforeOpen registers the listener, so one
                // dispatch produces exactly one UpdateView.
                form.OnOpen();
                form.DoSomeActiveBeforeOpen();
                ReceiveMsgPool.Instance.DispatchMonoEvent(cmd);
                Assert.Equal(1, form.Updates);

                // After ResetMsgListener the same dispatch no longer reaches the form.
                form.ResetMsgListener();
                ReceiveMsgPool.Instance.DispatchMonoEvent(cmd);
                Assert.Equal(1, form.Updates);

                // After OnClose, DoSomeActiveBeforeOpen does not register the listener again.
                form.OnClose();
                form.DoSomeActiveBeforeOpen();
                ReceiveMsgPool.Instance.DispatchMonoEvent(cmd);
                Assert.Equal(1, form.Updates);

                // DoAtOnOpen is expected to clear a CloseBlock that was set to true.
                closeBlock.SetValue(UIManger.Instance, true);
                form.DoAtOnOpen();
                Assert.False(UIManger.Instance.CloseBlock);
            }
            finally
            {
                // Reset again in case an assertion failed while the listener was still registered.
                form.ResetMsgListener();
                closeBlock.SetValue(UIManger.Instance, block);
            }
        }
    }
}
