/*
 * Runs endless traffic from this object's children, the last marking the end point. Start shrinks
 * each template to zero; MoveVehicle clones a random one here, scales it to 60, moves it along z
 * to the end marker's z in eight seconds, destroys it and schedules the next.
 */
using UnityEngine;
using DG.Tweening;
public class TrafficAI : MonoBehaviour
{
    Vector3 finalSize = new Vector3(60f,60f,60f);
    Transform[] vehicles;
    int total,current;
    float yAngle;
    public Transform lastOne;
    void Start()
    {
        total = transform.childCount - 1;
        current = 0;
        lastOne = transform.GetChild(total);
        MakeZero();
        MoveVehicle();
    }
    void MakeZero()
    {
        for(int i =0;i<total;i++)
        {
            transform.GetChild(i).DOScale(Vector3.zero, 0.1f);
        }
    }
    void MoveVehicle()
    {
        // The integer overload excludes total, so the end marker is never cloned.
        int index = Random.Range(0, total);
        GameObject tempVehicle = Instantiate(transform.GetChild(index).gameObject, transform.position, Quaternion.identity);
        tempVehicle.transform.DOScale(finalSize,0.1f);
        tempVehicle.transform.rotation = transform.GetChild(index).rotation;
        tempVehicle.transform.DOLocalMoveZ(lastOne.position.z, 8f, false).SetEase(Ease.Linear).OnComplete(() =>
        {
            Destroy(tempVehicle);
            // Even indices respawn after 1 s, odd after 3 s.
            if (index % 2 == 0)
            {
                Invoke("MoveVehicle", 1f);
            }
            else
            {
                Invoke("MoveVehicle", 3f);
            }

        });

    }
}
