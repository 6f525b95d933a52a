using ProbitConstants.Tag.Defines;

namespace ProbitConstants.KNX2.DALIEvents
{
    /// <summary>The time stream tag of a DALI bus power down.</summary>
    public static class cEventBusDown
    {
        public static readonly eDALIEventTag m_event_tag = eDALIEventTag.DALI_PROBIT_EVENT_BUS_POWER_DOWN;
    }

    /// <summary>The time stream tag of a DALI bus short.</summary>
    public static class cEventBusShortFail
    {
        public static readonly eDALIEventTag m_event_tag = eDALIEventTag.BUS_SHORTAGE;
    }
}
