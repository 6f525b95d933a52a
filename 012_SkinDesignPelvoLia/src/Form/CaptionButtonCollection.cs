/*
 * Stores CaptionButton instances in a CollectionBase list through a typed Add.
 */
using System.Collections;

namespace SkinDesign.PelvoLia.Form
{
    public class CaptionButtonCollection : CollectionBase
    {
        public void Add(CaptionButton button)
        {
            List.Add(button);
        }
    }
}
