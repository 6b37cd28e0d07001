namespace Sytebex.Data.Database
{
	/// <summary>
	/// A project database kept in one file, which the database controllers save, compact and
	/// copy.
	/// </summary>
	public interface ICyriRelDesktopDatabase : ICyriRelDatabase, IDesktopDatabase
	{
	}
}
