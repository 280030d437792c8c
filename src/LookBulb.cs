using UnityEngine;

public class LookBulb : MonoBehaviour
{
    public Transform target;

    void Start()
    {
        if (target == null)
        {
            target = GameObject.FindWithTag("Player").transform;    // It looks for an object with the Tag "Player" and sets it as target
        }

    }

    void Update()
    {
        Vector3 targetPostition = new Vector3(target.position.x, this.transform.position.y, target.position.z);	// Store the position the agent is going to look at 

        this.transform.LookAt(targetPostition);     // The agent looks at the target

        // The Z angle is 0 to 360, so the clamp only ever caps it at 55.
        float ang = Mathf.Clamp(transform.eulerAngles.z, -55, 55);

        // Forces X to -90 after LookAt, keeping the bulb's fixed tilt while it follows the player
        // on Y.
        transform.eulerAngles = new Vector3(-90, transform.eulerAngles.y, ang);
    }

}
