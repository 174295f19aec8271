/*
 * Reveals a road surface quad for the current level. Start uses Preferences.Instance.Level to pick
 * this quad's material and restyle the main quad. A trigger tagged level3 to level6 then shows the
 * quad once and reports the mission done two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class roadConstruction : MonoBehaviour {

    public MeshRenderer mainSingleQuad;
    public MeshRenderer thisQuad;

    public Material level3;
    public Material level4;
    public Material level5;
    public Material level6;

    void Start () {

        thisQuad = GetComponent<MeshRenderer>();
        // Hidden until a matching trigger enters.
        thisQuad.enabled = false;

        // Levels come in pairs: 3 and 10, 5 and 12, 6 and 13, 7 and 14. Any other level leaves
        // both quads' materials as set in the scene.
        if (Preferences.Instance.Level == 3 || Preferences.Instance.Level == 10)
        {
            thisQuad.material = level3;
        }

        if (Preferences.Instance.Level == 5 || Preferences.Instance.Level == 12)
        {
            // Each stage puts the previous stage's material on the main quad and the next one on
            // this quad; for example, level 5 shows level3 under level4.
            mainSingleQuad.material = level3;
            mainSingleQuad.material.DOTiling(new Vector2(10f, 10f), 1f);
            thisQuad.material = level4;
        }

        if (Preferences.Instance.Level == 6 || Preferences.Instance.Level == 13)
        {
            mainSingleQuad.material = level4;
            mainSingleQuad.material.DOTiling(new Vector2(2f, 2f), 1f);
            thisQuad.material = level5;
        }

        if (Preferences.Instance.Level == 7 || Preferences.Instance.Level == 14)
        {
            mainSingleQuad.material = level5;
            mainSingleQuad.material.DOTiling(new Vector2(10f, 10f), 1f);
            thisQuad.material = level6;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "level3")
        {
            // Turning the collider off stops the quad from triggering again and queuing a second
            // MissionDone.
            GetComponent<BoxCollider>().enabled = false;
            thisQuad.enabled = true;

            // Only level3 fades: alpha drops to zero in 0.1 seconds, then rises back to full over
            // five.
            thisQuad.material.DOFade(0f, 0.1f).OnComplete(() => thisQuad.material.DOFade(1f, 5f));
            StartCoroutine(waitForComplete());
        }

        if(other.tag == "level4")
        {
            GetComponent<BoxCollider>().enabled = false;
            thisQuad.enabled = true;
            StartCoroutine(waitForComplete());
        }

        if(other.tag == "level5")
        {
            GetComponent<BoxCollider>().enabled = false;
            thisQuad.enabled = true;

            StartCoroutine(waitForComplete());
        }

        if (other.tag == "level6")
        {
            GetComponent<BoxCollider>().enabled = false;
            thisQuad.enabled = true;

            StartCoroutine(waitForComplete());
        }
    }

    IEnumerator waitForComplete()
    {
        yield return new WaitForSeconds(2f);
        print("Mission Done Called");
        FindObjectOfType<MissionAI>().MissionDone();
    }
}
