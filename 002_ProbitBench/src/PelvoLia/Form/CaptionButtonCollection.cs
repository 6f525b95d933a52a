/*
 * Holds CaptionButton objects in an untyped CollectionBase list.
 */
namespace PelvoLia.Form{
	using System.Collections;

	public class CaptionButtonCollection : CollectionBase {
		public void Add( CaptionButton button ) {
			List.Add(button);
		}
	}
}
