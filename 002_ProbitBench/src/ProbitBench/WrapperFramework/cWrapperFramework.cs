
/*
 * Holds the two wrapper instances and binds them to the global communication handler. Init always
 * calls Uninit first, so repeated calls re-initialise, and only full mode touches the wrappers;
 * both methods always return true.
 */
using SupportLibrary.AsyncCall;

namespace ProbitBench.WrapperFramework
{
	static class cWrapperFramework
    {
        public static SequenceWrapper.cSequenceWrapper m_sequence_wrapper = new SequenceWrapper.cSequenceWrapper();
        public static MediatorWrapper.cMediatorWrapper m_mediator_wrapper = new MediatorWrapper.cMediatorWrapper();

        public static bool Init(bool full)
		{
            Uninit(full);

			if (full)
			{
                m_mediator_wrapper.Init(cGlobalApplication.m_com_handler, 32);
                m_sequence_wrapper.Init(cGlobalApplication.m_com_handler, 48);
            }

			return true;
		}

        public static bool Uninit(bool full)
		{
            if (full)
            {
                m_mediator_wrapper.Uninit();
                m_sequence_wrapper.Uninit();
            }

			return true;
		}
    }
}
