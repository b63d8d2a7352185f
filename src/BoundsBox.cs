/*
 * Calls fallout() on any object with a BallScript that leaves this trigger volume; other colliders
 * are ignored.
 */
using UnityEngine;

public class BoundsBox : MonoBehaviour
{
    public void OnTriggerExit(Collider col)
    {
        if (col.GetComponent<BallScript>() != null)
        {
            col.GetComponent<BallScript>().fallout();
        }
    }
}
