/*
 * Implements ILocked as a plain holder for a cancellation flag that starts out false.
 */
using Sytebex.Data;

namespace Sytebex.Shell.View
{
	public class Locker : ILocked
	{
		private bool _IsCanceled;

		public bool IsCanceled
		{
			get
			{
				return _IsCanceled;
			}
			set
			{
				_IsCanceled = value;
			}
		}

		public Locker()
		{
			_IsCanceled = false;
		}
	}
}
