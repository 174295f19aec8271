/*
 * Runs a timed drive scene at half speed on its own camera, sliding along Z to endValue. Either
 * the tween ending or the countdown completes the level.
 */
using UnityEngine;
using DG.Tweening;

public class carsOnTrack : MonoBehaviour {

    public float endValue;

    float timeLeft ;
    public GameObject myCam;
    public GameObject rccCam;
    public GameObject vehicle;
    public GameObject rccCanvas;

    void Start()
    {
        // Counted in scaled time, so at timeScale 0.5 these seven seconds take about fourteen real
        // ones.
        timeLeft = 7f;

        Time.timeScale = .5f;

        rccCam.SetActive(false);
        vehicle.SetActive(false);
        myCam.SetActive(true);
        rccCanvas.SetActive(false);

        transform.DOMoveZ(endValue, 60f).OnComplete(() => FindObjectOfType<GameManager>().LevelComplete());
    }

	void Update () {

        timeLeft -= Time.deltaTime;

        if (timeLeft <= 0f)
        {
            FindObjectOfType<GameManager>().LevelComplete();
            enabled = false;
        }
		
	}
}
