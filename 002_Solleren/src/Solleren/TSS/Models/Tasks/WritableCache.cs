/*
 * Cache whose Save casts its loader back to WritableCacheLoader and writes a value under a
 * version.
 */
namespace Solleren.TSS.Models.Tasks {
	public class WritableCache<T> : Cache<T> {

		public WritableCache(WritableCacheLoader<T> loader) : base(loader) { }

		public void Save(string version, T obj) {
			var l = (WritableCacheLoader<T>)(object)_loader;
			l.Write(version, obj);
		}
	}
}
