/*
 * Holds whether the ball is IDLE or in ACTION, and fallout sets it back to IDLE.
 */
using UnityEngine;

public class BallScript : MonoBehaviour
{
    public enum BallMode { IDLE, ACTION }

    public BallMode m_ballMode = BallMode.IDLE;

    public void fallout()
    {
        m_ballMode = BallMode.IDLE;
    }
}
