// Stand-in for GarnoTix.UI's list item base class. It is not the real library: Init keeps the item's
// object and transform, and the other members are the hooks a derived item overrides.
using UnityEngine;

namespace GarnoTix.UI
{
    public class ItemBase
    {
        protected GameObject gameObject;
        protected Transform transform;

        public virtual void Init(GameObject gameObject, Transform transform)
        {
            this.gameObject = gameObject;
            this.transform = transform;
        }

        public virtual void OnItemClick()
        {
        }

        public virtual void OnSelectChange()
        {
        }

        public virtual void OnDataChange(object data)
        {
        }

        public virtual void OnItemTweenComplete()
        {
        }

        public virtual void OnAllTweenComplete()
        {
        }

        public virtual void OnOpen()
        {
        }

        public virtual void OnClose()
        {
        }

        public virtual void OnUpdate(float elapseSeconds, float realElapseSeconds)
        {
        }
    }
}
