/*
 * Holds an id and a dead flag for one item. SetFishInfo assigns the id, clears IsDead and shows
 * the object, while PlayFishDead only sets the flag.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UnityGameMain.MonoScripts
{
    public class FishBaZhuaItem : MonoBehaviour
    {
        public int FishId {get; private set;}

        [SerializeField]
        public Animator Animator;

        public bool IsDead { get; private set; }

        public void SetItemActive(bool active)
        {
            gameObject.SetActive(active);
        }

        public void SetFishInfo(int fishId)
        {
            this.FishId = fishId;
            this.IsDead = false;
            gameObject.SetActive(true);
        }

        public void PlayFishDead()
        {
            this.IsDead = true;         
        }
    }
}
