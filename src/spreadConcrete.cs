/*
 * When a level4 collider enters, turns off its own capsule collider and shows two particle
 * objects. It then shrinks to nothing over 1.5 seconds, hides them and destroys itself.
 */
using UnityEngine;
using DG.Tweening;

public class spreadConcrete : MonoBehaviour {

    public GameObject p1;
    public GameObject p2;

    void ConcreteEffect()
    {
        transform.DOScale(Vector3.zero, 1.5f).OnComplete(() => {  p1.SetActive(false); p2.SetActive(false); Destroy(gameObject); });
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "level4")
        {
            GetComponent<CapsuleCollider>().enabled = false;

            p1.SetActive(true);
            p2.SetActive(true);

            ConcreteEffect();
        }
    }
}
