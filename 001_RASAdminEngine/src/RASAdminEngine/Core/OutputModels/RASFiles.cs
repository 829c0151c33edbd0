namespace RASAdminEngine.Core.OutputModels
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Linq;

    /// <summary>
    /// Data structure to store the product files.
    /// </summary>
    public class RASFiles : List<String>
    {
        /// <summary>
        /// Gets or sets the zip file path.
        /// </summary>
        public String ZipFilePath { get; internal set; }

        private static void CreateDirectory(String path)
        {
            Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Each call makes a new folder under the system temp path. The part of the random name
        /// before the dot is used, so the folder name has no extension.
        /// </summary>
        internal static String CreateTempDirectory()
        {
            // Create the temp directory and return its path
            var pathName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName().Split('.')[0]);

            CreateDirectory(pathName);

            return pathName;
        }

        /// <summary>
        /// Creates a random file in a temp directory with the name provided.
        /// This is to avoid file colision
        /// </summary>
        /// <returns>Temp file name</returns>
        private static String CreateTempFile(String fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                fileName = Path.GetRandomFileName();
            }
            else
            {
                // Keeps only letters, digits, dots and underscores, e.g. "my file(1).zip" becomes
                // "myfile1.zip".
                fileName = Regex.Replace(fileName, "[^0-9a-zA-Z\\._]", string.Empty);
            }

            return Path.Combine(CreateTempDirectory(), fileName);
        }

        internal static String CheckOrCreateDirectory(String dirPath)
        {
            if (string.IsNullOrEmpty(dirPath))
            {
                dirPath = CreateTempDirectory();
            }

            return dirPath;
        }

        /// <summary>
        /// A given path is kept, and its parent folder is created if absent. An empty path gets a
        /// file inside a new temp folder.
        /// </summary>
        internal static String CheckOrCreateFilePath(String filePath, String fileName)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                filePath = CreateTempFile(fileName);
            }
            else
            {
                CreateDirectory(Path.GetDirectoryName(filePath));
            }

            return filePath;
        }

        internal static void DeleteDirectoryIfEmpty(String dirPath)
        {
            if (!string.IsNullOrEmpty(dirPath) && !Directory.EnumerateFileSystemEntries(dirPath).Any())
            {
                Directory.Delete(dirPath);
            }
        }

        /// <summary>
        /// The zip path is added so it is deleted with the rest. Clearing afterwards makes a second
        /// call do nothing.
        /// </summary>
        internal void DeleteTempFiles()
        {
            if (!String.IsNullOrEmpty(this.ZipFilePath))
            {
                this.Add(this.ZipFilePath);
            }

            foreach (string file in this)
            {
                if (File.Exists(file))
                {
                    File.Delete(file);
                }

                // Runs even when the file was already gone, so leftover empty folders are still
                // removed.
                DeleteDirectoryIfEmpty(Path.GetDirectoryName(file));
            }

            this.Clear();
        }

        /// <summary>
        /// Copies every listed file into "&lt;new temp folder&gt;\filename" and lists the copies
        /// for later deletion. For "report", the zip path is "&lt;new temp folder&gt;\report.zip".
        /// </summary>
        public String CreateZipPath(String filename)
        {
            var tempFolder = CreateTempDirectory();

            // Clean the folder, just in case
            Directory.EnumerateFiles(tempFolder).ToList().ForEach(f => File.Delete(f));

            var zipFolder = tempFolder + @"\" + filename;

            CreateDirectory(zipFolder);

            // Also cleanup the files that we are going to copy
            Directory.EnumerateFiles(zipFolder).ToList().ForEach(f => File.Delete(f));

            // Copy Files
            this.ForEach(f => File.Copy(f, Path.Combine(zipFolder, Path.GetFileName(f))));

            // Add the copied files path
            Directory.EnumerateFiles(zipFolder).ToList().ForEach(f => this.Add(f));

            this.ZipFilePath = tempFolder + @"\" + filename + ".zip";

            // Return Zip Folder path
            return zipFolder;
        }
    }
}
