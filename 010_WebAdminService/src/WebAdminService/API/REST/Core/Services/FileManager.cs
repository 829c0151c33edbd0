/*
 * Works with files under the system temp path for uploads: it creates files and folders there,
 * copies an upload into an existing file, reads a file into memory and deletes files. Names are
 * appended to the temp path by plain concatenation, so they are given relative to it. Save opens
 * with FileMode.Open, so its target has to exist already; RASOperation creates it with
 * CreateTempFile(string) first.
 */
using WebAdminService.API.REST.Core.Interfaces;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using Microsoft.AspNetCore.Http;

namespace WebAdminService.API.REST.Core.Services
{
    public class FileManager : IFileManager
    {
        public string CreateTempFile()
        {
            return System.IO.Path.GetTempFileName();
        }

        public string CreateTempFile(string fileName)
        {
            var tempFile = System.IO.Path.GetTempPath() + fileName;
            // File.Create empties any existing file of that name, and the handle is closed at once
            // so Save can reopen the path.
            using(File.Create(tempFile)) {}
            return tempFile;
        }

        /// <summary>
        /// Delete a file from a path if exist.
        /// </summary>
        public bool Delete(string path)
        {
            if(!File.Exists(path)) return false;

            File.Delete(path);
            return true;
        }

        public void Save(string path, IFormFile file)
        {
            if(file == null) throw new RASOperationException("Invalid file.", ErrorCode.InvalidParameters);

            // Blocks on the asynchronous copy. Open keeps any existing bytes past the copied
            // length, so the target should start empty, as one made by CreateTempFile does.
            using(var fileStream = new FileStream(path, FileMode.Open)) {
                file.CopyToAsync(fileStream).GetAwaiter().GetResult();
            }
        }

        public MemoryStream ReadToMemoryStream(string path)
        {
            // Returns null for a missing file; otherwise the caller owns the returned stream,
            // rewound to its start.
            if(!File.Exists(path)) return null;

            var ms = new MemoryStream();
            using (var fileStream = new FileStream(path, FileMode.Open))
            {
                fileStream.CopyTo(ms);
                ms.Flush();
                ms.Position = 0;
            }
            return ms;
        }

        /// <summary>
        /// Create a temporary directory.
        /// </summary>
        public DirectoryInfo CreateTempDirectory(string directory)
        {
            string directoryPath = Path.GetTempPath() + directory;
            DirectoryInfo directoryInfo = null;
            // Returns null when the folder already exists, so callers rely on the folder existing
            // rather than on the result.
            if(!Directory.Exists(directoryPath))
                directoryInfo = Directory.CreateDirectory(directoryPath);

            return directoryInfo;
        }
    }
}
