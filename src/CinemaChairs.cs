/*
 * Builds a row of chairs two at a time. One second after Start every child shrinks to zero. Each
 * MakingChair call then grows the next pair back to the sizes first read from children 0 and 1,
 * with a particle burst. When no pair is left, it starts the camera animation, calls MissionDone
 * and calls LevelComplete 15 seconds later.
 */
using UnityEngine;
using DG.Tweening;
public class CinemaChairs : MonoBehaviour {

    public GameObject prtcle;
    public GameObject camAnim;
    Vector3 evenSize;
    Vector3 oddSize;
    int total;
    int current;
    bool once = true;
    static TweenCallback pt;

    // Use this for initialization
    void Start () {
        evenSize = transform.GetChild(0).localScale;
        oddSize = transform.GetChild(1).localScale;
        current = 0;
        // The child count is read once here, so particles later parented to this object are not
        // counted.
        total = transform.childCount;
        Invoke("MakingZero", 1.0f);
    }
    void MakingZero()
    {
        for(int i = 0; i < total; i++)
        {
            transform.GetChild(i).DOScale(Vector3.zero,0.1f);
        }
    }
    public void MakingChair()
    {
     
       // Example with 6 children: three calls grow pairs 0-1, 2-3 and 4-5, and the fourth call
       // sees 6+1 >= 6 and finishes the level.
       if(current + 1 >= total)
        {
            camAnim.GetComponent<Animator>().SetBool("LComplete", true);
            FindObjectOfType<MissionAI>().MissionDone();
            transform.DOScale(transform.localScale, 15).OnComplete(()=> { FindObjectOfType<GameManager>().LevelComplete(); });
            
            return;
        }
            var  temp = Instantiate(prtcle, transform.GetChild(current).position, Quaternion.identity, transform);
            Destroy(temp, 1.0f);
            transform.GetChild(current).DOScale(evenSize, 1.0f).SetEase(Ease.InOutBounce);
            transform.GetChild(current + 1).DOScale(oddSize, 1.0f).SetEase(Ease.InOutBounce).OnComplete(()=> { once = true;});

            current += 2;
      
        



    
    }
}
