/*
 * Declares a callback contract through which implementers receive an image's URI.
 */
namespace MidaVo.Droid.Helpers
{
	public interface IImageUpdated
	{
		/// <summary>
		/// The global:: prefix makes this resolve to the framework's System.Uri, even if a nested
		/// namespace is also named System.
		/// </summary>
		void UpdatedImage(global::System.Uri uri);
	}
}
