/*
 * Throws a stone every 0.2 seconds. Update adds up frame time and calls ThrowStone, which spawns
 * the stone at `player`, gives it a 500-mass Rigidbody, pushes it along -player.up with
 * `throwForce`, and destroys it after 5 seconds. The up/down flags are only set by the four public
 * methods.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ThrowObjects : MonoBehaviour
{
    public Transform player;
    public float throwForce;
    public GameObject stone;
    private float moveSpeed;
    private float turnSpeed;
    private float timeLeft = 0;

    private bool up, down;

    // Use this for initialization
    void Start()
    {
        up = false;
        down = false;
        moveSpeed = 2;
        turnSpeed = 5;
        timeLeft = 0;
    }

    public void ThrowStone()
    {
        print("Throw Force " + throwForce);
        GameObject bullet = Instantiate(stone, player.position, Quaternion.identity);
        Rigidbody rb = bullet.AddComponent<Rigidbody>();
        // The force is applied in the next physics step, after the mass is set, so it acts on the
        // 500 mass.
        rb.AddForce(-player.up * throwForce);
        rb.mass = 500;
        Destroy(bullet, 5);
    }

    public void upTrue()
    {
        up = true;
    }

    public void upFalse()
    {
        up = false;
    }

    public void downTrue()
    {
        down = true;
    }

    public void downFalse()
    {
        down = false;
    }

    // Update is called once per frame
    void Update()
    {
        timeLeft += Time.deltaTime;

        if (timeLeft >= 0.2f)
        {
            ThrowStone();
            // Resetting to zero drops any leftover time. A 0.25-second frame throws once and
            // starts counting again from 0, so there is at most one throw per frame.
            timeLeft = 0;
        }
    }
}
