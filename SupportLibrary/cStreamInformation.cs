namespace SupportLibrary
{
    public class cStreamInformation
    {
        /// <summary>Index of a stream among the three stream references of a scan.</summary>
        public enum eNodes
        {
            INTERNAL = 2,
        }
    }
}
