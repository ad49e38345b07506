/*
 * A Prism pub/sub event whose payload holds a reset flag and a zoom value in percent.
 */
using Prism.Events;

namespace Telvibex.PrismEvents
{
    public class ZoomChangedEvent : PubSubEvent<PayloadZoomChanged>
    {
    }

    public class PayloadZoomChanged
    {
        public bool ResetTo100Percent { get; set; }

        public double ZoomInPercent { get; set; }
    }
}
