using UnityEngine;

public class Look : MonoBehaviour
{
    public Transform target;

    void Start()
    {
        if (target == null)
        {
            // Throws in Start if no object is tagged "Player".
            target = GameObject.FindWithTag("Player").transform;    // It looks for an object with the Tag "Player" and sets it as target
        }

    }

    void Update()
    {
        // Keeps this object's own height so it only turns around the Y axis.
        Vector3 targetPostition = new Vector3(target.position.x, this.transform.position.y, target.position.z);	// Store the position the agent is going to look at 
        this.transform.LookAt(targetPostition);     // The agent looks at the target
    }

}
