/*
 * Copies or moves single files and whole directory trees, but only after checking that the
 * destination has more free space than the source occupies. Each public Move/Copy pair calls one
 * private worker, and a flag decides whether the source is deleted after copying. A move is done
 * as copy-then-delete. If anything fails, a destination this call created is removed before the
 * exception is rethrown. Space figures come from the MemoryManager singleton.
 */
using System;
using System.IO;
using ALRINOR.SystemUtilities;
using log4net;

namespace ALRINOR.SystemUtilities
{
    public static class FileOperation
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(File));

        /// <summary>
        ///     Moves a file to a new location; the destination must have enough free memory
        /// </summary>
        /// <param name="sourceFileName">Source file path</param>
        /// <param name="destFileName">Destination file path</param>
        public static void MoveFile(string sourceFileName, string destFileName)
        {
            MoveFile(sourceFileName, destFileName, false);
        }

        /// <summary>
        ///     Copy the file to the given path
        /// </summary>
        /// <param name="sourceFileName">Source file path</param>
        /// <param name="destFileName">Destination file path</param>
        public static void CopyFile(string sourceFileName, string destFileName)
        {
            MoveFile(sourceFileName, destFileName, true);
        }

        private static void MoveFile(string sourceFileName, string destFileName, bool copyFile)
        {
            // The space check runs before any disk change; if it fails, nothing is created or
            // copied.
            if (!MemoryCheck(sourceFileName, destFileName))
            {
                throw new FileOperationOutOfMemoryException();
            }

            // Captured before copying so that cleanup only deletes a file this call produced; a
            // file that already existed is left untouched.
            var destExisted = File.Exists(destFileName);
            try
            {
                //create directory if it does not exist
                var parentPath = Path.GetDirectoryName(destFileName);
                // A bare name like "a.txt" yields an empty parent, so relative names without a
                // folder are rejected here.
                if (String.IsNullOrWhiteSpace(parentPath))
                {
                    throw new DirectoryNotFoundException("parent directory of file not found:" + parentPath);
                }
                if (!Directory.Exists(parentPath))
                {
                    Directory.CreateDirectory(parentPath);
                }

                // File.Copy without overwrite throws when the destination exists. The source is
                // deleted only after the copy has succeeded.
                File.Copy(sourceFileName, destFileName);
                if (!copyFile)
                    File.Delete(sourceFileName);
            }
            catch (Exception e)
            {
                log.Debug(e.Message, e);
                //cleanup destination file
                if (!destExisted && File.Exists(destFileName))
                {
                    File.Delete(destFileName);
                }
                throw;
            }
        }

        /// <summary>
        ///     Move Folder to new location
        /// </summary>
        /// <param name="sourceDir">Source folder path</param>
        /// <param name="destDir">Destination folder path</param>
        public static void MoveDirectory(string sourceDir, string destDir)
        {
            MoveDirectory(sourceDir, destDir, false);
        }

        /// <summary>
        ///     Copy Folder to new location
        /// </summary>
        /// <param name="sourceDir">Source folder path</param>
        /// <param name="destDir">Destination folder path</param>
        public static void CopyDirectory(string sourceDir, string destDir)
        {
            MoveDirectory(sourceDir, destDir, true);
        }

        private static void MoveDirectory(string sourceDir, string destDir, Boolean copyFiles)
        {
            if (!MemoryCheck(sourceDir, destDir))
            {
                throw new FileOperationOutOfMemoryException();
            }

            // As with files, the destination tree is removed on failure only if this call created
            // it.
            var destDirExisted = Directory.Exists(destDir);
            try
            {
                // Always recursive, so the whole source tree is copied before any deletion
                // happens.
                MoveFiles(sourceDir, destDir, true);
                // The recursive delete of the source runs only after every file copied, which
                // makes a move copy-then-delete.
                if (!copyFiles)
                    Directory.Delete(sourceDir, true);
            }
            catch (Exception e)
            {
                log.Debug(e.Message, e);
                if (!destDirExisted && Directory.Exists(destDir))
                {
                    Directory.Delete(destDir, true);
                }
                throw;
            }
        }

        /// <summary>
        /// Walks subdirectories first, creating each target subdirectory and recursing into it,
        /// then copies the files at the current level into strTgtPath.
        /// </summary>
        private static void MoveFiles(string strSrcPath, string strTgtPath, Boolean bRecursive)
        {
            if (bRecursive)
            {
                var dirs = Directory.EnumerateDirectories(strSrcPath);
                foreach (var srcPath in dirs)
                {
                    // Takes the last '/'-separated segment as the folder name; for example
                    // "src/a/b" gives "b", so the target becomes strTgtPath + "/b".
                    var ar = srcPath.Split('/');
                    string name = ar[(ar.Length - 1)];
                    var strTgtPath2 = string.Format("{0}/{1}", strTgtPath, name);

                    Directory.CreateDirectory(strTgtPath2);
                    MoveFiles(string.Format("{0}/{1}", strSrcPath, name), strTgtPath2, bRecursive);
                }
            }

            var files = Directory.EnumerateFiles(strSrcPath);
            foreach (var file in files)
            {
                // The target keeps the source file name under strTgtPath; copies do not overwrite
                // existing files.
                var tgtpath = string.Format("{0}/{1}", strTgtPath, Path.GetFileName(file));
                var dir = Path.GetDirectoryName(tgtpath);
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                System.IO.File.Copy(file, tgtpath);
            }
        }

        private static Boolean MemoryCheck(string source, string destination)
        {
            try
            {
                // Free space is measured at the destination's parent directory. Used space is the
                // directory size for a folder source, or the file length otherwise.
                var free = MemoryManager.Instance.AvailableMemory(Path.GetDirectoryName(destination));
                var used = Directory.Exists(source) ? MemoryManager.Instance.UsedMemory(source) : new FileInfo(source).Length;

                // Strictly greater: if free equals used, the check fails.
                return free > used; 
            }
            catch (Exception)
            {
                throw;
            }


        }
    }
}
