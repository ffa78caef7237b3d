/*
 * Counts down a delay in seconds. AddDelayTime sets it to five, Update subtracts each frame's
 * time, and IsReadyLogEvent reports true once the countdown reaches zero.
 */
using UnityEngine;
using LorraVia.Bundles.Internal;

namespace LorraVia
{
    public partial class WaitLogEvent
    {
        private float waitTime; 
        private readonly RequestType m_requestType;

        private const float DELAY_TIME = 5.0f;
        
        public RequestType CurType => m_requestType;

        public void Update()
        {
            waitTime -= Time.deltaTime;
        }

        public void AddDelayTime()
        {
            waitTime = DELAY_TIME;
        }
        
        public void RemoveTime()
        {
            waitTime = 0.0f;
        }

        public bool IsReadyLogEvent()
        {
            // Uses <= so a countdown that overshoots below zero, or one that was never armed,
            // still counts as ready.
            return waitTime <= 0f;
        }
    }
}
