/*
 * Cache loader backed by a StorageCache built from path, world, cache id and serializer inputs;
 * Write passes a version and value to the base class's WriteCache.
 */
using System;
using Solleren.IteratorTasks;

namespace Solleren.TSS.Models.Tasks {
	public class WritableCacheLoader<T> : CacheLoaderBase<T> {
		public WritableCacheLoader(Func<string> dataPath, Func<string> worldId, Func<string> cacheId, Func<Task<T>> loader, IToStringSerializer<T> serializer)
			: base(new StorageCache<T>(dataPath, worldId, cacheId, serializer), loader) { }

		public void Write(string version, T obj) {
			WriteCache(version, obj);
		}
	}
}
