namespace GamesHub.Model
{
    using System;
    using System.IO;
    using System.Threading.Tasks;
    using Toolkit.Common;

    /// <summary>
    /// Reads the XML files of the stub mode (files beside the app, in the service contract format).
    /// </summary>
    public class StubFileReader
    {
        /// <summary>
        /// Reads and parses a stub file.
        /// </summary>
        /// <typeparam name="T">The contract type the file holds.</typeparam>
        /// <param name="fileName">The file name, relative to the app's folder.</param>
        /// <returns>The parsed object, or null when the file can't be parsed.</returns>
        public async Task<T> GetTaskFromFile<T>(string fileName) where T : class
        {
            if (string.IsNullOrWhiteSpace(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            string payload = await File.ReadAllTextAsync(Path.Combine(AppContext.BaseDirectory, fileName));
            return new XmlParser<T>().Parse(payload);
        }
    }
}
