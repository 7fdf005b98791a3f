namespace WTutor1D.DataLayer.Helpers
{
    using System;
    using System.IO;

    /// <summary>
    /// Simple file reader.
    /// </summary>
    public static class FileHelper
    {
        /// <summary>
        /// Max accepted file size.
        /// </summary>
        private static readonly long maxFileSize = (long)Math.Pow(2, 24);

        /// <summary>
        /// Try to read the entire file.
        /// Return null if failed.
        /// </summary>
        /// <param name="path">File path.</param>
        /// <returns>Entire file content.</returns>
        public static string ReadAllText(string path)
        {
            if (!File.Exists(path))
            {
                return null;
            }

            try
            {
                using (var streamReader = new StreamReader(path))
                {
                    if (streamReader.BaseStream.Length > maxFileSize)
                    {
                        return null;
                    }

                    return streamReader.ReadToEnd();
                }
            }
            catch (IOException)
            {
            }
            catch (NotSupportedException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }

            return null;
        }

        /// <summary>
        /// Try to write the entire file.
        /// Return false if failed.
        /// </summary>
        /// <param name="path">File path.</param>
        /// <param name="content">File content to write.</param>
        /// <returns>True if successfully written.</returns>
        public static bool WriteAllText(string path, string content)
        {
            if (path == null || content == null)
            {
                return false;
            }

            try
            {
                File.WriteAllText(path, content);
                return true;
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
            catch (ArgumentException)
            {
            }
            catch (NotSupportedException)
            {
            }

            return false;
        }

        /// <summary>
        /// Try to get filenames.
        /// Return empty array if failed.
        /// </summary>
        /// <param name="directoryPath">Folder path.</param>
        /// <param name='pattern'>DOS-like file pattern.</param>
        /// <returns>Array of absolute file paths or empty array.</returns>
        public static string[] GetFileNames(string directoryPath, string pattern = "*.*")
        {
            if (!Directory.Exists(directoryPath))
            {
                return new string[0];
            }

            try
            {
                return Directory.GetFiles(directoryPath, pattern);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
            catch (ArgumentException)
            {
            }

            return new string[0];
        }
    }
}
