// Stands in for the base class of the unit SBUtils, which the repo lacks: Free/Dispose run Destroy once.
namespace SBUtils
{
	internal partial class TSBDisposableBase : System.IDisposable
	{
		public bool FDisposed;

		public TSBDisposableBase() { }

		public virtual void Destroy() { }

		public void Dispose()
		{
			if (FDisposed)
				return;
			FDisposed = true;
			Destroy();
		}

		public void Free() => Dispose();
	}
}
