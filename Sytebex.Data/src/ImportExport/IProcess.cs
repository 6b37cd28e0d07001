// Written from its users (IProcessServices; Import and Export in 006): an import or export that steps are applied to.
namespace Sytebex.Data.ImportExport {
	/// <summary>
	/// A running import or export; each IProcessServices casts it to the process it serves.
	/// </summary>
	public interface IProcess {
	}
}
