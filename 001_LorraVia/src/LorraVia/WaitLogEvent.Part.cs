using System;
using LorraVia.Bundles.Internal;

namespace LorraVia
{
    public partial class WaitLogEvent
    {
        public WaitLogEvent(RequestType requestType, float delayTime)
        {
            throw new NotImplementedException();
        }
    }
}
