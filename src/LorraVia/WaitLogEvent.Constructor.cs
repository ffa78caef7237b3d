using LorraVia.Bundles.Internal;

namespace LorraVia
{
    public partial class WaitLogEvent
    {
        /// <summary>
        /// The countdown starts at the given delay.
        /// </summary>
        public WaitLogEvent(RequestType requestType, float delayTime)
        {
            m_requestType = requestType;
            waitTime = delayTime;
        }
    }
}
