/*
 * Extends IDatabase with a Path string plus Compact and Save operations.
 */
namespace Sytebex.Data.Database {
	public interface IDesktopDatabase: IDatabase	{
		string Path { get; }

		void Compact();

		void Save();
	}
}
