// Stand-in for Unity's UI, event and callback types (UnityEngine.UI, UnityEngine.EventSystems,
// UnityEngine.Events). It is not Unity: a plain replacement with the members this project calls. A Text
// builds one quad per character, newlines included, and mesh effects then modify it.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> m_Calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => m_Calls.Add(call);

        public void RemoveListener(UnityAction call) => m_Calls.Remove(call);

        public void Invoke()
        {
            foreach (UnityAction call in m_Calls.ToArray())
            {
                call();
            }
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> m_Calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => m_Calls.Add(call);

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in m_Calls.ToArray())
            {
                call(arg0);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
    }

    public class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake()
        {
        }

        protected virtual void OnEnable()
        {
        }

        protected virtual void Start()
        {
        }

        protected virtual void OnDisable()
        {
        }

        public virtual bool IsActive() => isActiveAndEnabled;
    }

    public enum EventTriggerType
    {
        PointerEnter,
        PointerExit,
        PointerDown,
        PointerUp,
        PointerClick,
        Drag,
        Select,
        UpdateSelected,
        BeginDrag,
        EndDrag,
    }

    /// <summary>Runs the entries of its triggers list that are set for each event.</summary>
    public class EventTrigger : MonoBehaviour
    {
        public class TriggerEvent : UnityEvent<BaseEventData>
        {
        }

        public class Entry
        {
            public EventTriggerType eventID;
            public TriggerEvent callback = new TriggerEvent();
        }

        public List<Entry> triggers { get; set; } = new List<Entry>();

        void Execute(EventTriggerType id, BaseEventData eventData)
        {
            foreach (Entry entry in triggers)
            {
                if (entry.eventID == id)
                {
                    entry.callback.Invoke(eventData);
                }
            }
        }

        public virtual void OnPointerEnter(PointerEventData eventData) => Execute(EventTriggerType.PointerEnter, eventData);

        public virtual void OnPointerExit(PointerEventData eventData) => Execute(EventTriggerType.PointerExit, eventData);

        public virtual void OnPointerDown(PointerEventData eventData) => Execute(EventTriggerType.PointerDown, eventData);

        public virtual void OnPointerUp(PointerEventData eventData) => Execute(EventTriggerType.PointerUp, eventData);

        public virtual void OnPointerClick(PointerEventData eventData) => Execute(EventTriggerType.PointerClick, eventData);

        public virtual void OnSelect(BaseEventData eventData) => Execute(EventTriggerType.Select, eventData);

        public virtual void OnUpdateSelected(BaseEventData eventData) => Execute(EventTriggerType.UpdateSelected, eventData);

        public virtual void OnBeginDrag(PointerEventData eventData) => Execute(EventTriggerType.BeginDrag, eventData);

        public virtual void OnDrag(PointerEventData eventData) => Execute(EventTriggerType.Drag, eventData);

        public virtual void OnEndDrag(PointerEventData eventData) => Execute(EventTriggerType.EndDrag, eventData);
    }
}

namespace UnityEngine.UI
{
    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }

    /// <summary>A mesh under construction: vertices, with two triangles (0,1,2 and 2,3,0) per quad.</summary>
    public class VertexHelper
    {
        readonly List<UIVertex> m_Vertices = new List<UIVertex>();
        readonly List<int> m_Indices = new List<int>();

        public int currentVertCount => m_Vertices.Count;

        public void Clear()
        {
            m_Vertices.Clear();
            m_Indices.Clear();
        }

        public void AddUIVertexQuad(UIVertex[] verts)
        {
            int start = m_Vertices.Count;
            m_Vertices.AddRange(verts);
            m_Indices.AddRange(new[] { start, start + 1, start + 2, start + 2, start + 3, start });
        }

        public void PopulateUIVertex(ref UIVertex vertex, int i) => vertex = m_Vertices[i];

        public void SetUIVertex(UIVertex vertex, int i) => m_Vertices[i] = vertex;

        /// <summary>One vertex per triangle corner: six for each quad.</summary>
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            m_Indices.ForEach(i => stream.Add(m_Vertices[i]));
        }
    }

    /// <summary>A UI element with a mesh, rebuilt at the end of a frame after a change.</summary>
    public abstract class Graphic : UIBehaviour
    {
        bool m_Dirty = true;

        /// <summary>The vertices of the last rebuilt mesh.</summary>
        public List<UIVertex> vertices { get; } = new List<UIVertex>();

        public void SetVerticesDirty() => m_Dirty = true;

        protected override void OnEnable() => SetVerticesDirty();

        protected abstract void OnPopulateMesh(VertexHelper vh);

        internal void RebuildIfDirty()
        {
            if (!m_Dirty)
            {
                return;
            }
            m_Dirty = false;
            VertexHelper vh = new VertexHelper();
            OnPopulateMesh(vh);
            foreach (BaseMeshEffect effect in GetComponents<BaseMeshEffect>())
            {
                effect.ModifyMesh(vh);
            }
            vertices.Clear();
            for (int i = 0; i < vh.currentVertCount; i++)
            {
                UIVertex vertex = new UIVertex();
                vh.PopulateUIVertex(ref vertex, i);
                vertices.Add(vertex);
            }
        }
    }

    public class Text : Graphic
    {
        string m_Text = "";

        public string text
        {
            get { return m_Text; }
            set
            {
                // Any value, null included, is stored and marks the mesh dirty, even when the text
                // is unchanged. Unity stores an empty string for null and marks the mesh dirty
                // only on a change.
                m_Text = value;
                SetVerticesDirty();
            }
        }

        /// <summary>
        /// Setting this does not mark the mesh dirty, unlike Unity's Text, so a new size shows only
        /// after the next text change.
        /// </summary>
        public int fontSize { get; set; } = 14;

        /// <summary>
        /// One quad per character, newlines included (with no width), each fontSize/2 wide and fontSize high;
        /// lines run downwards from y 0.
        /// </summary>
        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            float x = 0;
            float top = 0;
            float width = fontSize / 2f;
            foreach (char c in m_Text)
            {
                float right = c == '\n' ? x : x + width;
                vh.AddUIVertexQuad(new[]
                {
                    Vertex(x, top), Vertex(right, top), Vertex(right, top - fontSize), Vertex(x, top - fontSize),
                });
                x = right;
                if (c == '\n')
                {
                    x = 0;
                    top -= fontSize;
                }
            }
        }

        static UIVertex Vertex(float x, float y) => new UIVertex { position = new Vector3(x, y, 0), color = Color.white };
    }

    public class Image : Graphic
    {
        Sprite m_OverrideSprite;

        /// <summary>
        /// Setting it marks nothing dirty here, unlike Unity's Image.
        /// </summary>
        public Sprite sprite { get; set; }

        /// <summary>The sprite shown in place of sprite; reads as sprite while none is set.</summary>
        public Sprite overrideSprite
        {
            get { return m_OverrideSprite ?? sprite; }
            set { m_OverrideSprite = value; }
        }

        /// <summary>
        /// The mesh is always left empty, whatever the sprite; Unity's Image emits quads for the
        /// sprite.
        /// </summary>
        protected override void OnPopulateMesh(VertexHelper vh) => vh.Clear();
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        public abstract void ModifyMesh(VertexHelper vh);

        protected override void OnEnable() => GetComponent<Graphic>()?.SetVerticesDirty();

        protected override void OnDisable() => GetComponent<Graphic>()?.SetVerticesDirty();
    }

    public class Button : UIBehaviour
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

        /// <summary>A click on an active button runs its onClick listeners.</summary>
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // Only IsActive is checked. Unity's Button also requires the button to be interactable
            // and the click to come from the left pointer button.
            if (IsActive())
            {
                onClick.Invoke();
            }
        }
    }

    public class Scrollbar : UIBehaviour
    {
        float m_Value;

        public float value
        {
            get { return m_Value; }
            set { m_Value = Math.Clamp(value, 0f, 1f); }
        }
    }

    public class Slider : UIBehaviour
    {
        float m_Value;

        public float value
        {
            get { return m_Value; }
            // Clamped to a fixed 0..1 here; Unity's Slider clamps to its minValue..maxValue range.
            set { m_Value = Math.Clamp(value, 0f, 1f); }
        }
    }

    public class ScrollRect : UIBehaviour
    {
        public Scrollbar horizontalScrollbar { get; set; }

        /// <summary>True between a drag's begin and its end.</summary>
        public bool dragging { get; private set; }

        /// <summary>
        /// Sets dragging for any pointer button, whether or not the component is active. Unity's
        /// ScrollRect ignores drags that are not left-button or that come while it is inactive.
        /// </summary>
        public virtual void OnBeginDrag(PointerEventData eventData) => dragging = true;

        public virtual void OnEndDrag(PointerEventData eventData) => dragging = false;
    }

    public class CanvasScaler : UIBehaviour
    {
        public float matchWidthOrHeight { get; set; }
    }
}
