/*
 * Places shoes one by one onto the slots under shoeParent. Each button press spawns a copy that
 * takes the next slot's scale, rotation and material and glides there, with the button disabled
 * during the one-second move; the press after every slot is filled hides the button and completes
 * the level three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class ShoePlacer : MonoBehaviour
{
    public GameObject shoe, shoeBtn;
    public Transform shoeParent;
    int total, current;
    void Awake()
    {
        total = shoeParent.childCount;
    }

	void Start ()
    {
        current = 0;	
	}
	public void PlaceShoe()
    {
        // With 4 slots, presses one to four fill slots 0 to 3 and the fifth press ends the level.
        if (current >= total)
        {
            StartCoroutine(waitEnd());
            shoeBtn.SetActive(false);
        }
        else
        {
            shoeBtn.GetComponent<Button>().enabled = false;
            GameObject temp = Instantiate(shoe, transform.position, Quaternion.identity, shoeParent);
            temp.transform.localScale = shoeParent.GetChild(current).localScale;
            temp.transform.rotation = shoeParent.GetChild(current).rotation;
            temp.GetComponent<MeshRenderer>().material = shoeParent.GetChild(current).GetComponent<MeshRenderer>().material;
            temp.transform.DOMove(shoeParent.GetChild(current).position, 1f, false).OnComplete(() =>
            {
                shoeBtn.GetComponent<Button>().enabled = true;
            });
            current++;
        }
    }

    IEnumerator waitEnd()
    {
        yield return new WaitForSeconds(3f);
        FindObjectOfType<GameManager>().LevelComplete();
    }


}
