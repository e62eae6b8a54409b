#region

using System;
using System.Threading.Tasks;
using GamesHub.Contracts;
using Toolkit.Common;

#endregion

namespace GamesHub.Model {
	/// <summary>
	///     Provides basic file in-memory file system logic.
	/// </summary>
	public class StubCacheManager : ICacheManager {
		/// <summary>
		/// Holds only the last object passed to Save, whatever its path; every Save overwrites it
		/// and nothing clears it.
		/// </summary>
		private object currentCache;

		/// <summary>
		///     Gets the cached object.
		/// </summary>
		public object CurrentCache {
			get {
				return currentCache;
			}
		}

		/// <summary>
		///     Deletes a file in the cache.
		/// </summary>
		public async Task Delete(string path) {
			await Task.Run(() => { });
		}

		/// <summary>
		///     Loads a file from the cache.
		/// </summary>
		public async Task<DataType> Load<DataType>(string path) {
			DataType data = default(DataType);

			// Any non-null path returns the bundled sample messages regardless of its value; only
			// a null path returns the saved object.
			object loaded = await Task.Run<object>(() => {
				if (path != null) {
					// this is a hack because apps are loaded from an actual resource file, while messages are serialized locally
					return new StubFileReader().GetTaskFromFile<MessageSummary>("StubMessages.xml");
				} else return currentCache; // when path is null, most likely it's stub user
			});
			// A type mismatch, or nothing saved yet, yields default(DataType) instead of throwing,
			// so callers get null or zero.
			if (loaded is DataType) data = (DataType)loaded;
			return data;
		}

		/// <summary>
		///     Loads the specified object from file and casts it to DataType. Works like Load but more safely.
		/// </summary>
		public async Task<DataType> SafeLoad<DataType>(string path) {
			// Always returns default(DataType), even after a Save.
			DataType data = default(DataType);
			await Task.Run(() => { });
			return data;
		}

		/// <summary>
		///     Saves the object in the cache.
		/// </summary>
		public async Task Save(string path, object data) {
			// The path is ignored, so saving under two different paths keeps only the second
			// object.
			await Task.Run(() => {
				currentCache = data;
			});
		}

		/// <summary>
		///     Appends a text to the file.
		/// </summary>
		public async Task AppendText(string path, string text) {
			await Task.Run(() => { });
		}

		/// <summary>
		///     Check for the existen of a file in the cache.
		/// </summary>
		public async Task<bool> ExistInCache(string key) {
			// Always reports false, so callers that check before loading will never take the
			// cached branch.
			await Task.Run(() => { });
			return false;
		}

		/// <summary>
		///     Gets the Text from a file.
		/// </summary>
		public async Task<string> ReadText(string path) {
			await Task.Run(() => { });
			return string.Empty;
		}

		public void AddKnownType(Type type) {
		}

		/// <summary>
		///     Gets the creation time of a file in the cache.
		/// </summary>
		public async Task<DateTimeOffset> GetFileCreationTime(string path) {
			await Task.Run(() => { });
			return new DateTimeOffset();
		}

		/// <summary>
		///     Deletes all the files and subfolders in a folder.
		/// </summary>
		public async Task DeleteFolder(string folderPath) {
			await Task.Run(() => { });
		}

		/// <summary>
		///     Saves text in a file.
		/// </summary>
		public async Task SaveText(string path, string text) {
			await Task.Run(() => { });
		}
	}
}
