/*
 * Drives UI and gameplay MonoBehaviours through the frame loop that SceneTest resets, then asserts
 * on generated vertices, transforms, camera rects, scrollbar values and the captured log lines.
 * Most tests add components to an inactive GameObject, set their fields, and then activate it, so
 * the start-up code sees the configured state. PlayerLoop.RunFrame or RunFrames then advances the
 * per-frame behaviour. Helpers build a paging scroll view with Left and Right buttons and a
 * scrollbar, and an update panel whose private channel table is filled in by reflection. Tests
 * that depend on screen size set the resolution before activating anything.
 */
using System.Collections.Generic;
using System.Reflection;
using StarFishing;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityGameMain.MonoScripts;
using Xunit;

namespace UnityGameMain.Tests
{
    public class UnityJobsTests : SceneTest
    {
        /// <summary>
        /// The asserts below rely on each character, newline included, producing a four-vertex quad
        /// 7 units wide and 14 tall, with lines stacked downward from y 0.
        /// </summary>
        static Text MakeText(string value)
        {
            Text text = new GameObject("Text").AddComponent<Text>();
            text.text = value;
            return text;
        }

        /// <summary>
        /// The page is built inactive, so its Left and Right child buttons and its horizontal
        /// scrollbar already exist when ScollRectPage starts up on activation. The trailing frame
        /// finishes per-frame start-up, after which the tests expect the value at 0 with only Right
        /// visible.
        /// </summary>
        static ScollRectPage MakePage()
        {
            GameObject go = new GameObject("Page");
            go.SetActive(false);
            foreach (string name in new[] { "Left", "Right" })
            {
                GameObject child = new GameObject(name);
                child.transform.SetParent(go.transform);
                child.AddComponent<Button>();
            }
            ScollRectPage page = go.AddComponent<ScollRectPage>();
            page.horizontalScrollbar = new GameObject("Bar").AddComponent<Scrollbar>();
            go.SetActive(true);
            PlayerLoop.RunFrame();
            return page;
        }

        /// <summary>
        /// Transform.Find returns null if a child name changes, so callers would then fail with a
        /// NullReferenceException.
        /// </summary>
        static Button Btn(ScollRectPage page, string name) => page.transform.Find(name).GetComponent<Button>();

        /// <summary>
        /// Calls the button's click handler directly with a blank event, so no EventSystem or
        /// raycast is involved.
        /// </summary>
        static void Click(ScollRectPage page, string name) => Btn(page, name).OnPointerClick(new PointerEventData());

        static void SetChannels(UIUpdateApp app, string table)
        {
            // GetField returns null if this private field is renamed, so the SetValue call would
            // then throw. The table text is one "channel,url" row per line.
            typeof(UIUpdateApp).GetField("m_BuildChannelTextAsset", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(app, new TextAsset(table));
        }

        [Fact]
        public void GradientBlendsTwoLineTextFromBottomToTop()
        {
            // Five characters including the newline give 5 × 4 = 20 vertices, which is the count
            // asserted below.
            Text text = MakeText("ab\ncd");
            Gradient gradient = text.gameObject.AddComponent<Gradient>();
            gradient.topColor = new Color32(255, 0, 0, 255);
            gradient.bottomColor = new Color32(0, 0, 255, 255);
            PlayerLoop.RunFrame();

            Assert.Equal(20, text.vertices.Count);
            foreach (UIVertex v in text.vertices)
            {
                // The gradient spans the whole two-line block. The top edge at y 0 gets topColor,
                // the bottom edge at y -28 gets bottomColor, and the shared middle edge at -14
                // lies halfway between, with 255/2 stored as 127 in Color32.
                string expected = v.position.y == 0 ? "RGBA(255, 0, 0, 255)"
                    : v.position.y == -28 ? "RGBA(0, 0, 255, 255)" : "RGBA(127, 0, 127, 255)";
                Assert.Equal(expected, v.color.ToString());
            }
        }

        [Fact]
        public void DisabledGradientLeavesMeshUnchanged()
        {
            Text text = MakeText("ab\ncd");
            Gradient gradient = text.gameObject.AddComponent<Gradient>();
            PlayerLoop.RunFrame();
            // The gradient is disabled after one frame with its default colours; the mesh must
            // then come back with Text's plain white on every vertex.
            gradient.enabled = false;
            PlayerLoop.RunFrame();

            Assert.All(text.vertices, v => Assert.Equal("RGBA(255, 255, 255, 255)", v.color.ToString()));
        }

        [Fact]
        public void TextSpacingMovesLaterCharactersOfEachLine()
        {
            Text text = MakeText("ab\ncd");
            text.gameObject.AddComponent<TextSpacing>().textSpacing = 10;
            PlayerLoop.RunFrame();

            float[] xs = new float[20];
            for (int i = 0; i < 20; i++)
            {
                xs[i] = text.vertices[i].position.x;
            }
            // The n-th character of a line moves right by n × 10, so "b" goes from 7..14 to
            // 17..24, while "c" starts a new line and stays at 0. The newline quad, vertices 8 to
            // 11, is not checked.
            Assert.Equal(new float[] { 0, 7, 7, 0 }, xs[0..4]);     // a
            Assert.Equal(new float[] { 17, 24, 24, 17 }, xs[4..8]); // b
            Assert.Equal(new float[] { 0, 7, 7, 0 }, xs[12..16]);   // c
            Assert.Equal(new float[] { 17, 24, 24, 17 }, xs[16..20]); // d
            // Spacing only shifts x: the lower-right vertex of "b" keeps y -14.
            Assert.Equal(-14f, text.vertices[6].position.y);
        }

        [Fact]
        public void TextSpacingWithoutTextLogsAndChangesNothing()
        {
            TextSpacing spacing = new GameObject("NoText").AddComponent<TextSpacing>();
            spacing.textSpacing = 10;
            VertexHelper vh = new VertexHelper();
            for (int c = 0; c < 2; c++)
            {
                // Two quads are built by hand, at x 0..7 and 7..14, because no Text component
                // exists here to generate them.
                vh.AddUIVertexQuad(new[]
                {
                    new UIVertex { position = new Vector3(c * 7, 0, 0) }, new UIVertex { position = new Vector3(c * 7 + 7, 0, 0) },
                    new UIVertex { position = new Vector3(c * 7 + 7, -14, 0) }, new UIVertex { position = new Vector3(c * 7, -14, 0) },
                });
            }

            spacing.ModifyMesh(vh);

            Assert.Contains("Error: Missing Text component", Logs);
            UIVertex v = new UIVertex();
            // Vertex 4 is the first vertex of the second quad; it must stay at 7 and not move to
            // 17, since the missing Text stops the modification.
            vh.PopulateUIVertex(ref v, 4);
            Assert.Equal(7f, v.position.x);
        }

        [Fact]
        public void ScreenAdaptationSetsEachSceneAt2340x1080()
        {
            // The resolution is set before any ScreenAdaptation activates; 2340x1080 is wider than
            // 16:9.
            Screen.SetResolution(2340, 1080, true);
            var adapt = new Dictionary<ScreenAdaptation.GameScene, Transform>();
            foreach (ScreenAdaptation.GameScene scene in System.Enum.GetValues(typeof(ScreenAdaptation.GameScene)))
            {
                GameObject go = new GameObject(scene.ToString());
                go.SetActive(false);
                go.AddComponent<ScreenAdaptation>().gameScene = scene;
                go.SetActive(true);
                adapt[scene] = go.transform;
            }
            PlayerLoop.RunFrame();

            // Scale and position are compared to three decimals, and the z scale must stay exactly
            // 1.
            void Check(ScreenAdaptation.GameScene scene, float x, float y, float px = 0, float py = 0, float pz = 0)
            {
                Transform t = adapt[scene];
                Assert.Equal(x, t.localScale.x, 3);
                Assert.Equal(y, t.localScale.y, 3);
                Assert.Equal(1f, t.localScale.z);
                Assert.Equal(px, t.localPosition.x, 3);
                Assert.Equal(py, t.localPosition.y, 3);
                Assert.Equal(pz, t.localPosition.z, 3);
            }
            Check(ScreenAdaptation.GameScene.GameLaunch, 1, 1);
            Check(ScreenAdaptation.GameScene.LoginScene, 1.369f, 1.369f);
            Check(ScreenAdaptation.GameScene.MenuScene, 1.319f, 1.1f, -800, -396, 120);
            // 1.219 matches (2340/1080) / (16/9) = 2.1667 / 1.7778.
            Check(ScreenAdaptation.GameScene.MainScene, 1.219f, 1);
            Check(ScreenAdaptation.GameScene.Shop, 0.814f, 0.668f);
        }

        [Fact]
        public void UIAdaptionMatchesWidthOnNarrowScreensAndHeightOtherwise()
        {
            float Match(int width, int height)
            {
                Screen.SetResolution(width, height, true);
                GameObject go = new GameObject("Canvas");
                go.SetActive(false);
                CanvasScaler scaler = go.AddComponent<CanvasScaler>();
                // Starting from 0.5 shows that UIAdaption overwrote the value: portrait 720x1600
                // gets 0 (match width) and landscape 1920x1080 gets 1 (match height).
                scaler.matchWidthOrHeight = 0.5f;
                go.AddComponent<UIAdaption>();
                go.SetActive(true);
                return scaler.matchWidthOrHeight;
            }
            Assert.Equal(0f, Match(720, 1600));
            Assert.Equal(1f, Match(1920, 1080));
        }

        [Fact]
        public void CameraAdptionKeepsSixteenByNine()
        {
            Rect Adapt(int width, int height)
            {
                Screen.SetResolution(width, height, true);
                GameObject go = new GameObject("Camera");
                go.SetActive(false);
                Camera camera = go.AddComponent<Camera>();
                go.AddComponent<CameraAdption>();
                go.SetActive(true);
                return camera.rect;
            }
            void Check(Rect r, float x, float y, float w, float h)
            {
                Assert.Equal(x, r.x, 4);
                Assert.Equal(y, r.y, 4);
                Assert.Equal(w, r.width, 4);
                Assert.Equal(h, r.height, 4);
            }
            // The viewport keeps a 16:9 area. At 2340x1080 (ratio 2.1667) the width is
            // 1.7778/2.1667 = 0.8205 and x = (1 − 0.8205)/2 = 0.0897. At 1024x768 the height is
            // 1.3333/1.7778 = 0.75 and y = 0.125. 1280x720 is already 16:9 and fills the screen.
            Check(Adapt(1280, 720), 0, 0, 1, 1);
            Check(Adapt(2340, 1080), 0.0897f, 0, 0.8205f, 1);  // pillarbox
            Check(Adapt(1024, 768), 0, 0.125f, 1, 0.75f);       // letterbox
        }

        [Fact]
        public void ScollRectPageGlidesToPageAfterRightClicks()
        {
            ScollRectPage page = MakePage();
            Assert.Equal(0f, page.horizontalScrollbar.value);
            Assert.False(Btn(page, "Left").gameObject.activeSelf);
            Assert.True(Btn(page, "Right").gameObject.activeSelf);

            Click(page, "Right");
            Click(page, "Right");
            PlayerLoop.RunFrame();
            float first = page.horizontalScrollbar.value;
            // After one frame the value has left 0 but is still well short of its target, which
            // shows the page change glides rather than jumps.
            Assert.InRange(first, 0.001f, 0.6f);
            PlayerLoop.RunFrames(120);

            // The pages sit at steps of about a third (0, 0.333, 0.666, 1), compared exactly as
            // floats here, so two clicks end on 0.666; 120 frames are enough to finish the glide.
            Assert.Equal(0.666f, page.horizontalScrollbar.value);
            Assert.True(Btn(page, "Left").gameObject.activeSelf);
        }

        [Fact]
        public void ScollRectPageHidesRightOnLastPageAndGoesBackWithLeft()
        {
            ScollRectPage page = MakePage();
            // Four clicks ask for one page past the last; the value stops at 1 and Right hides.
            for (int i = 0; i < 4; i++)
            {
                Click(page, "Right");
            }
            PlayerLoop.RunFrames(120);
            Assert.Equal(1f, page.horizontalScrollbar.value);
            Assert.False(Btn(page, "Right").gameObject.activeSelf);

            // One Left click from the last page returns to 0.666 and shows Right again.
            Click(page, "Left");
            PlayerLoop.RunFrames(120);
            Assert.Equal(0.666f, page.horizontalScrollbar.value);
            Assert.True(Btn(page, "Right").gameObject.activeSelf);
        }

        [Fact]
        public void ScollRectPageReenabledStepsOnePagePerClick()
        {
            ScollRectPage page = MakePage();
            // After a disable and enable cycle, a single click must still move exactly one page,
            // to 0.333.
            page.gameObject.SetActive(false);
            page.gameObject.SetActive(true);

            Click(page, "Right");
            PlayerLoop.RunFrames(120);
            Assert.Equal(0.333f, page.horizontalScrollbar.value);
        }

        [Fact]
        public void ScollRectPageDragSnapsOnEndAndStopsGlideOnBegin()
        {
            ScollRectPage page = MakePage();
            page.OnBeginDrag(new PointerEventData());
            // Setting the value to 0.5 mid-drag leaves it between pages, so when the drag ends
            // both arrows are shown.
            page.horizontalScrollbar.value = 0.5f;
            page.OnEndDrag(new PointerEventData());
            Assert.True(Btn(page, "Left").gameObject.activeSelf);
            Assert.True(Btn(page, "Right").gameObject.activeSelf);

            PlayerLoop.RunFrame();
            // One frame of gliding has run; beginning a new drag must freeze the value for the
            // next ten frames.
            page.OnBeginDrag(new PointerEventData());
            float held = page.horizontalScrollbar.value;
            PlayerLoop.RunFrames(10);
            Assert.Equal(held, page.horizontalScrollbar.value);

            page.OnEndDrag(new PointerEventData());
            PlayerLoop.RunFrames(120);
            // Ending the second drag lets the page settle, and it finishes at 0.666.
            Assert.Equal(0.666f, page.horizontalScrollbar.value);
        }

        [Fact]
        public void SetHierarchyDepthSortsOneAboveCanvas()
        {
            Canvas canvas = new GameObject("Canvas").AddComponent<Canvas>();
            canvas.sortingOrder = 5;
            GameObject go = new GameObject("Effect");
            Renderer renderer = go.AddComponent<Renderer>();
            go.AddComponent<SetHierarchyDepth>().canvas = canvas;
            PlayerLoop.RunFrame();

            // The renderer's sorting order is the canvas's 5 plus one.
            Assert.Equal(6, renderer.sortingOrder);
        }

        [Fact]
        public void SetHierarchyDepthLogsWhenMisassembled()
        {
            Canvas canvas = new GameObject("Canvas").AddComponent<Canvas>();
            // This object has a canvas but no Renderer, while the next has a Renderer but no
            // canvas; each case logs its own error below.
            new GameObject("NoRenderer").AddComponent<SetHierarchyDepth>().canvas = canvas;
            GameObject go = new GameObject("NoCanvas");
            Renderer renderer = go.AddComponent<Renderer>();
            renderer.sortingOrder = 3;
            go.AddComponent<SetHierarchyDepth>();
            PlayerLoop.RunFrame();

            Assert.Contains("Error: 脚本挂载错误！", Logs);
            Assert.Contains("Error: Canvas未配置", Logs);
            // The misassembled component leaves the renderer's preset order of 3 untouched.
            Assert.Equal(3, renderer.sortingOrder);
        }

        [Fact]
        public void EventTriggerListenerForwardsPointerAndSelectEvents()
        {
            GameObject go = new GameObject("Button");
            EventTriggerListener listener = EventTriggerListener.Get(go);
            // Get adds the listener only once and returns the existing component on later calls.
            Assert.Same(listener, EventTriggerListener.Get(go));
            Assert.Single(go.GetComponents<EventTriggerListener>());

            List<string> got = new List<string>();
            listener.onClick = o => got.Add("click " + o.name);
            listener.onDown = o => got.Add("down " + o.name);
            listener.onUp = o => got.Add("up " + o.name);
            listener.onEnter = o => got.Add("enter " + o.name);
            listener.onExit = o => got.Add("exit " + o.name);
            listener.onSelect = o => got.Add("select " + o.name);
            listener.onUpdateSelect = o => got.Add("update " + o.name);
            PointerEventData data = new PointerEventData();
            listener.OnPointerClick(data);
            listener.OnPointerDown(data);
            listener.OnPointerUp(data);
            listener.OnPointerEnter(data);
            listener.OnPointerExit(data);
            listener.OnSelect(data);
            listener.OnUpdateSelected(data);

            // Each handler receives the listener's GameObject, and the handlers fire in the order
            // they are called, one entry each.
            Assert.Equal(new[] { "click Button", "down Button", "up Button", "enter Button", "exit Button", "select Button", "update Button" }, got);
        }

        [Fact]
        public void EventTriggerListenerDragReachesDelegatesAndTriggerEntries()
        {
            GameObject go = new GameObject("Handle");
            EventTriggerListener listener = EventTriggerListener.Get(go);
            List<string> got = new List<string>();
            PointerEventData data = new PointerEventData();
            foreach (EventTriggerType id in new[] { EventTriggerType.BeginDrag, EventTriggerType.Drag, EventTriggerType.EndDrag })
            {
                EventTrigger.Entry entry = new EventTrigger.Entry { eventID = id };
                // The lambda captures the loop's id for each entry and records whether it was
                // handed the same event object.
                entry.callback.AddListener(e => got.Add("entry " + id + (e == data)));
                listener.triggers.Add(entry);
            }
            listener.onBeginDrag = (o, e) => got.Add("begin " + o.name + (e == data));
            listener.onDrag = (o, e) => got.Add("drag " + o.name + (e == data));
            listener.onEndDrag = (o, e) => got.Add("end " + o.name + (e == data));

            listener.OnBeginDrag(data);
            listener.OnDrag(data);
            listener.OnEndDrag(data);

            // For each drag phase the EventTrigger entry runs before the matching delegate, and
            // both receive the original PointerEventData.
            Assert.Equal(new[]
            {
                "entry BeginDragTrue", "begin HandleTrue", "entry DragTrue", "drag HandleTrue", "entry EndDragTrue", "end HandleTrue",
            }, got);
        }

        [Fact]
        public void FishTriggerForwardsTriggerCollider()
        {
            FishTrigger trigger = new GameObject("Fish").AddComponent<FishTrigger>();
            Collider hook = new GameObject("Hook").AddComponent<Collider>();
            Collider got = null;
            trigger.SetAction(c => got = c);
            // SendMessage invokes the trigger callback by name, and the component passes the
            // entering collider to the action.
            trigger.gameObject.SendMessage("OnTriggerEnter", hook);
            Assert.Same(hook, got);

            got = null;
            trigger.SetAction(null);
            // With the action cleared, the trigger must reach nothing, and no Exception entry may
            // appear in Logs.
            trigger.gameObject.SendMessage("OnTriggerEnter", hook);
            Assert.Null(got);
            Assert.DoesNotContain(Logs, l => l.StartsWith("Exception"));
        }

        [Fact]
        public void FishBaZhuaItemKeepsIdDeadFlagAndVisibility()
        {
            FishBaZhuaItem item = new GameObject("Fish").AddComponent<FishBaZhuaItem>();
            // The item is hidden first so the test can show that SetFishInfo makes it visible
            // again.
            item.SetItemActive(false);
            item.SetFishInfo(7);
            Assert.Equal(7, item.FishId);
            Assert.False(item.IsDead);
            Assert.True(item.gameObject.activeSelf);

            // Marking the fish dead keeps it visible.
            item.PlayFishDead();
            Assert.True(item.IsDead);
            Assert.True(item.gameObject.activeSelf);

            // Hiding keeps both the id and the dead flag.
            item.SetItemActive(false);
            Assert.False(item.gameObject.activeSelf);
            Assert.Equal(7, item.FishId);
            Assert.True(item.IsDead);

            // New fish info replaces the id, clears the dead flag and shows the item again.
            item.SetFishInfo(9);
            Assert.Equal(9, item.FishId);
            Assert.False(item.IsDead);
            Assert.True(item.gameObject.activeSelf);
        }

        [Fact]
        public void CopyStrCopiesToClipboardAndOpensWechat()
        {
            CopyStr copy = new GameObject("Copy").AddComponent<CopyStr>();
            // The static copyStr instance is only checked after one frame has run.
            PlayerLoop.RunFrame();
            Assert.Same(copy, CopyStr.copyStr);

            CopyStr.copyStr.CopyTextToClipboard("room 8848");
            CopyStr.copyStr.OpenWechat();

            Assert.Equal("room 8848", GUIUtility.systemCopyBuffer);
            // The clipboard holds the copied text, and the app link opened by OpenWechat shows up
            // in Logs as an OpenURL line.
            Assert.Contains("Log: Application.OpenURL: weixin://", Logs);
        }

        /// <summary>
        /// The table is set while the object is inactive, then the object is activated. The next
        /// test shows the table is read on activation, because the bad row's error is logged before
        /// any click.
        /// </summary>
        static UIUpdateApp MakeUpdateApp(string table)
        {
            GameObject go = new GameObject("UpdateApp");
            go.SetActive(false);
            UIUpdateApp app = go.AddComponent<UIUpdateApp>();
            SetChannels(app, table);
            go.SetActive(true);
            return app;
        }

        [Fact]
        public void UIUpdateAppOpensTheBuildChannelsUrl()
        {
            // The row without a comma is reported by its text.
            UIUpdateApp app = MakeUpdateApp("official,http://127.0.0.1:18080/official.apk\nother,http://localhost/other.apk\nbroken row");
            Assert.Contains("Error: 配置错误——渠道下载地址错误：broken row", Logs);

            // ClickOk uses the build's channel code, "official", and opens only that row's URL,
            // exactly once.
            app.ClickOk();

            Assert.Equal("official", GameEntry.BuiltinData.BuildInfo.ChannelCode);
            Assert.Contains("Log: Application.OpenURL: http://127.0.0.1:18080/official.apk", Logs);
            Assert.Single(Logs, l => l.StartsWith("Log: Application.OpenURL"));
        }

        [Fact]
        public void UIUpdateAppUnknownChannelAfterShowLogsAndOpensNothing()
        {
            UIUpdateApp app = MakeUpdateApp("official,http://127.0.0.1:18080/official.apk");
            app.gameObject.SetActive(false);
            // The table is swapped while the panel is hidden, then Show reactivates it. The new
            // table has no "official" row, so ClickOk logs an error and opens nothing.
            SetChannels(app, "other,http://localhost/other.apk");
            app.Show();
            Assert.True(app.gameObject.activeSelf);

            app.ClickOk();

            Assert.Contains("Error: 未设置该渠道下载地址", Logs);
            Assert.DoesNotContain(Logs, l => l.StartsWith("Log: Application.OpenURL"));
        }

        [Fact]
        public void UIUpdateAppCancelHidesAndQuits()
        {
            UIUpdateApp app = MakeUpdateApp("official,http://127.0.0.1:18080/official.apk");
            // Cancel hides the panel and calls Application.Quit, which appears as a log line.
            app.ClickCancel();

            Assert.False(app.gameObject.activeSelf);
            Assert.Contains("Log: Application.Quit", Logs);
        }
    }
}
