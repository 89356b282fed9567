/*
 * Pulls a single named file out of a ZIP archive into a folder, using SharpZipLib's streaming
 * reader.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace MiriLia
{
    public class ZIP
    {
        /// <summary>
        /// Entries are matched on their file name alone, ignoring folders inside the archive, and
        /// written to destDirectory under that name. A later match overwrites an earlier one.
        /// Returns true if at least one entry matched, and false if none did or any exception
        /// occurred.
        /// </summary>
        public static bool ExtractFile(string destDirectory, string zipFileName, string searchFileName)
        {
            var findFile = false;
            try
            {
                FileStream fileStreamIn = new FileStream(zipFileName, FileMode.Open);
                var zipInStream = new ZipInputStream(fileStreamIn);
                ZipEntry entry;
                while ((entry = zipInStream.GetNextEntry()) != null)
                {
                    var fileName = Path.GetFileName(entry.Name);
                    if (fileName != searchFileName) continue;
                    findFile = true;
                    FileStream fileStreamOut = File.Create(Path.Combine(destDirectory, fileName));

                    int size;
                    // Copies in 1 MiB chunks until Read returns 0 at the end of the current entry.
                    var data = new byte[1048576];
                    do
                    {
                        size = zipInStream.Read(data, 0, data.Length);
                        if (size > 0)
                        {
                            fileStreamOut.Write(data, 0, size);
                        }
                    } while (size > 0);
                    fileStreamOut.Close();
                } 
                zipInStream.Close();
                return findFile;
            }
            catch
            {
                return false;
            }
        }



    }
}
